using System.Web.Services;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;

namespace MELNELIN.eSales.ZensaTra.QuoteHeaders {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public enum ComparisonExpressionTypeComparisonOperator {

        le,

        lt,

        ge,

        gt,

        ne,

        eq,

        like,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.infor.com/businessinterface/ESAOpenQuotesHeader")]
    public enum LogicalExpressionTypeLogicalOperator {

        or,

        and,
    }
}
