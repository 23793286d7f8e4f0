// Stand-in for iTextSharp's PdfReader and SimpleBookmark: Debian's qpdf reads the outline.
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;

namespace iTextSharp.text.pdf {
    public class PdfReader {
        public readonly string FileName;

        /// <summary>
        /// Only the name is stored; iTextSharp's PdfReader reads the file here and throws on a bad
        /// one.
        /// </summary>
        public PdfReader(string filename) {
            FileName = filename;
        }

        public void Close() {
        }
    }

    public static class SimpleBookmark {
        // Each bookmark as qpdf gives it: title, destpageposfrom1 and kids.
        public static IList<Dictionary<string, object>> GetBookmark(PdfReader reader) {
            Process qpdf = Process.Start(new ProcessStartInfo("qpdf", "--json --json-key=outlines \"" + reader.FileName + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            IDictionary json = (IDictionary)new JavaScriptSerializer().DeserializeObject(qpdf.StandardOutput.ReadToEnd());
            return ((IEnumerable)json["outlines"]).Cast<Dictionary<string, object>>().ToList();
        }

        /// <summary>
        /// onlyASCII is ignored in this stub, whereas iTextSharp uses it to escape non-ASCII
        /// characters.
        /// </summary>
        public static void ExportToXML(IList<Dictionary<string, object>> list, Stream outs, string encoding, bool onlyASCII) {
            using (XmlWriter writer = XmlWriter.Create(outs, new XmlWriterSettings { Encoding = Encoding.GetEncoding(encoding) })) {
                writer.WriteStartElement("Bookmark");
                WriteTitles(writer, list);
                writer.WriteEndElement();
            }
        }

        static void WriteTitles(XmlWriter writer, IEnumerable list) {
            foreach (Dictionary<string, object> bookmark in list) {
                writer.WriteStartElement("Title");
                if (bookmark["destpageposfrom1"] != null)
                    writer.WriteAttributeString("Page", bookmark["destpageposfrom1"].ToString());
                writer.WriteString((string)bookmark["title"]);
                WriteTitles(writer, (IEnumerable)bookmark["kids"]);
                writer.WriteEndElement();
            }
        }
    }
}
