// Stand-in for AjaxControlToolkit's AutoCompleteExtender (not served by NuGet): suggestions from a page method, shown in an HTML datalist.
using System.Web;
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Attaches suggestions to the text box TargetControlID: once MinimumPrefixLength characters
    /// are typed, the script posts {prefixText, count} as JSON to the page method ServiceMethod
    /// (on ServicePath, default the page itself) and lists the returned strings ("d") in a datalist.
    /// With UseContextKey, ContextKey is posted beside them as contextKey.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class AutoCompleteExtender : Control
    {
        public string TargetControlID { get; set; }

        public string ServiceMethod { get; set; }

        public string ServicePath { get; set; }

        public int MinimumPrefixLength { get; set; } = 3;

        public int CompletionSetCount { get; set; } = 10;

        public bool UseContextKey { get; set; }

        public string ContextKey { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            Control target = NamingContainer.FindControl(TargetControlID);
            if (target == null)
            {
                throw new HttpException("AutoCompleteExtender " + ID + ": no control '" + TargetControlID + "'.");
            }
            string path = string.IsNullOrEmpty(ServicePath) ? Page.Request.Path : ResolveUrl(ServicePath);
            string list = ClientID + "_list";
            writer.Write("<datalist id=\"" + list + "\"></datalist>");
            writer.Write("<script type=\"text/javascript\">(function(){"
                + "var box=document.getElementById('" + target.ClientID + "');if(!box)return;"
                + "box.setAttribute('list','" + list + "');box.setAttribute('autocomplete','off');"
                + "box.addEventListener('input',function(){var v=box.value;if(v.length<" + MinimumPrefixLength + ")return;"
                + "var x=new XMLHttpRequest();x.open('POST'," + HttpUtility.JavaScriptStringEncode(path + "/" + ServiceMethod, true) + ");"
                + "x.setRequestHeader('Content-Type','application/json; charset=utf-8');"
                + "x.onload=function(){if(x.status!=200)return;var r=JSON.parse(x.responseText);var d=r.d||r;"
                + "var l=document.getElementById('" + list + "');l.innerHTML='';"
                + "for(var i=0;i<d.length;i++){var o=document.createElement('option');o.value=d[i];l.appendChild(o);}};"
                + "x.send(JSON.stringify({prefixText:v,count:" + CompletionSetCount
                + (UseContextKey ? ",contextKey:" + HttpUtility.JavaScriptStringEncode(ContextKey, true) : "") + "}));});})();</script>");
        }
    }
}
