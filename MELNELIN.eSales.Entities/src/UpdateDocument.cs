/*
 * Body shape for updating a stored document. UpdateDocument wraps one item that holds an access
 * list name, a pid, a list of name/value attributes and a list of resources, each with a filename
 * and a string named base64. None of these types carry data contract attributes.
 */
using System.Collections.Generic;
namespace MELNELIN.eSales.Entities
{
    public class UpdateDocument
    {
        public updateDocumentItem item { get; set; }
    }
    public class updateDocumentAcl
    {
        public string name { get; set; }
    }
    public class updateDocumentAttr
    {
        public string name { get; set; }
        public string value { get; set; }
    }
    public class updateDocumentAttrs
    {
        public List<updateDocumentAttr> attr { get; set; }
    }
    public class updateDocumentRe
    {
        public string filename { get; set; }
        public string base64 { get; set; }
    }
    public class updateDocumentResrs
    {
        public List<updateDocumentRe> res { get; set; }
    }
    public class updateDocumentItem
    {
        public updateDocumentAcl acl { get; set; }
        public string pid { get; set; }
        public updateDocumentAttrs attrs { get; set; }
        public updateDocumentResrs resrs { get; set; }
    }
}
