/*
 * Builds an HTML list of a.pdf's bookmarks, each entry linking to page.ashx with a zero-based page
 * number. iTextSharp reads the bookmarks and exports them to XML in a memory stream, then an
 * XmlReader scans that XML. Each Title start tag opens a ul and each Title end tag closes one, so
 * nested bookmarks become nested lists.
 */
using System;
using System.Collections.Generic;
using System.Web;
using iTextSharp.text.pdf;
using System.IO;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;

namespace PdfDemo {
    public class View : IHttpHandler {

        public void ProcessRequest(HttpContext context) {
            context.Response.ContentType = "text/html";
            using (MemoryStream ms = new MemoryStream()) {
                PdfReader reader = new PdfReader(context.Server.MapPath("~/a.pdf"));
                IList<Dictionary<string, object>> bookmarks = SimpleBookmark.GetBookmark(reader);
                SimpleBookmark.ExportToXML(bookmarks, ms, "UTF-8", false);
                // The export leaves the stream at its end, so it is rewound before the XmlReader
                // reads it.
                ms.Position = 0;
                StringBuilder sb = new StringBuilder();
                using (XmlReader xtr = XmlReader.Create(ms)){
                    xtr.MoveToContent();
                    string page = null;
                    string text = null;
                    string liFormat = "<li><a href='page.ashx?p={0}'>{1}</a></li>";
                    Regex rex = new Regex(@"^\d+");

                    while (xtr.Read()){
                        if(xtr.NodeType == XmlNodeType.Element && xtr.Name == "Title" && xtr.IsStartElement()){
                            sb.Append("<ul>");
                            if (xtr.GetAttribute("Page") != null){
                                // The regex keeps only the leading digits of the Page attribute,
                                // so a value starting with 12 yields 12.
                                page = rex.Match(xtr.GetAttribute("Page")).Captures[0].Value;
                                // This moves onto the title's text, and the link is written only
                                // when a text node comes directly after the start tag.
                                xtr.Read();
                                if (xtr.NodeType == XmlNodeType.Text){
                                    text = xtr.Value.Trim();
                                    // Bookmark page 12 becomes p=11, which matches the zero-based
                                    // page Page.ashx renders.
                                    sb.Append(string.Format(liFormat, int.Parse(page) - 1, text));
                                }
                            }
                        }
                        if(xtr.NodeType == XmlNodeType.EndElement && xtr.Name == "Title"){
                            sb.Append("</ul>");
                        }
                    }
                    context.Response.Write(sb.ToString());
                }
                reader.Close();
            }
        }

        public bool IsReusable {
            get {
                return false;
            }
        }
    }
}
