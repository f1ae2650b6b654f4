/*
 * Body shape for uploading a document. It is nested like UpdateDocument but names the target by
 * entityName where that shape uses pid. It holds one item with an access list name, a list of
 * name/value attributes and a list of filename and base64 resources.
 */
using System.Collections.Generic;
namespace MELNELIN.eSales.Entities
{
    public class UploadDocument
    {
        public uploadDocumentItem item { get; set; }
    }
    public class uploadDocumentAcl
    {
        public string name { get; set; }
    }
    public class uploadDocumentAttr
    {
        public string name { get; set; }
        public string value { get; set; }
    }
    public class uploadDocumentAttrs
    {
        public List<uploadDocumentAttr> attr { get; set; }
    }
    public class uploadDocumentRe
    {
        public string filename { get; set; }
        public string base64 { get; set; }
    }
    public class uploadDocumentResrs
    {
        public List<uploadDocumentRe> res { get; set; }
    }
    public class uploadDocumentItem
    {
        public uploadDocumentAcl acl { get; set; }
        public string entityName { get; set; }
        public uploadDocumentAttrs attrs { get; set; }
        public uploadDocumentResrs resrs { get; set; }
    }
}
