/*
 * Starts an HttpListener on a fixed local port that answers one request with the JSON string
 * "U100" and records the request's path and body. It then calls GetTemplate for a Delivery
 * template on unit U100. Last, it checks the template name, the sections and their fields, the
 * header field filled from the reply, and the request the listener received.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using MELNELIN.eInspection.Entities;
using Xunit;

namespace MELNELIN.Tests.Business
{
    /// <summary>
    /// 019 Template.GetTemplate over 031 Template.Data and MariaDB (db/21_templates.sql): the form rows become
    /// sections and fields, and a field with a data source is filled from the template service (the TemplateService
    /// setting; here a listener in the test answers for the unit, as eTemplateService does).
    /// </summary>
    [Collection("Database")]
    public class TemplateTests
    {
        [Fact]
        public void TemplateRowsBecomeSectionsAndTheUnitFieldIsFilled()
        {
            // Written by the listener thread and read only after Join. If no request arrives it
            // stays null, and the StartsWith assertion on it then fails.
            string asked = null;
            using (var listener = new HttpListener())
            {
                // The prefix ends in a slash, as HttpListener requires, and covers every path
                // below eTemplateService.svc, so the unitno request is routed here.
                listener.Prefixes.Add("http://127.0.0.1:9190/eTemplateService.svc/");
                listener.Start();
                var service = new Thread(() =>
                {
                    // GetContext blocks until one request arrives; the thread serves exactly that
                    // one and ends, so any further request to this prefix would go unanswered.
                    HttpListenerContext context = listener.GetContext();
                    asked = context.Request.Url.AbsolutePath + " " + new StreamReader(context.Request.InputStream).ReadToEnd();
                    // The reply is a JSON string literal, quotes included, which is what the
                    // service's caller reads as the field value.
                    byte[] reply = Encoding.UTF8.GetBytes("\"U100\"");
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                });
                service.Start();

                TemplateObject template = new MELNELIN.Template.Business.Template().GetTemplate("token", "7", "0", "Delivery", "1001", "U100",
                    "Forklift", new List<string> { "100" }, "admin", "0", "false", "", "", false, "", "");

                // Join waits at most ten seconds and its result is ignored; the later assertions
                // on asked decide whether the request was made.
                service.Join(10000);
                TemplateInfo info = template.TemplateInfo;
                Assert.Equal("Delivery Inspection", info.TemplateName);
                Assert.Equal(new[] { "Unit No" }, info.SectionInfo.Single(s => s.SectionName == "header").FieldInfo.Select(f => f.FieldName));
                // SelectedOption holds the value the listener replied with, showing that the
                // header field was filled through the template service call.
                Assert.Equal(new List<string> { "U100" }, info.SectionInfo.Single(s => s.SectionName == "header").FieldInfo[0].SelectedOption);
                FieldInfo question = info.SectionInfo.Single(s => s.SectionName == "body").FieldInfo.Single();
                Assert.Equal("Tyres in good order?", question.QuestionText);
                Assert.Equal(new[] { "Yes", "No" }, question.AnswerText.Select(a => a.Value));
                // The path shows which operation was called, and the body, joined after a space,
                // is expected to carry the unit number.
                Assert.StartsWith("/eTemplateService.svc/unitno ", asked);
                Assert.Contains("U100", asked);
            }
        }
    }
}
