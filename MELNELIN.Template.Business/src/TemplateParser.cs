/*
 * Declares TemplateParser, whose members return fixed results and read none of their parameters:
 * ParseToHTML converts an empty StringBuilder to an empty string, ParseToTemplateObject returns an
 * empty string, and GetTemplateSchema returns null.
 */
using MELNELIN.eInspection.Entities;
using System.Collections.Generic;
using System.Text;
using System.Data;
using MELNELIN.Template.Data;


namespace MELNELIN.Template.Business
{
    public class TemplateParser
    {
        private Data.Template TemplateData;
        public string ParseToHTML(string templatetype, string dealercode, DataSet inspectiondata, List<string> companylist)
        {
            return new StringBuilder().ToString();
        }

        public string ParseToTemplateObject()
        {
            return "";
        }

        private DataSet GetTemplateSchema(string templatetype, string dealercode, List<string> companylist)
        {
            return null;
        }
    }
}
