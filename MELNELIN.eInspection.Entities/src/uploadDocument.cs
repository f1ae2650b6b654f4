/*
 * Plain classes without data-contract attributes that build an upload request. uploadDocument
 * holds one uploadDocumentItem, which names the entity and carries an access entry, a list of name
 * and value attributes, and a list of files, each a file name with its content as Base64 text.
 */
using System.Collections.Generic;

namespace MELNELIN.eInspection.Entities
{
    public class uploadDocument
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
