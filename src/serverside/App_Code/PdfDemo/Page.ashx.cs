/*
 * Serves one page of a.pdf as a JPEG image: the page picked by query parameter p is rendered to a
 * bitmap and written straight into the response.
 */
using System.Web;
using O2S.Components.PDFRender4NET;
using System.Drawing.Imaging;

namespace PdfDemo {
    public class Page : IHttpHandler {

        public void ProcessRequest(HttpContext context) {
            context.Response.ContentType = "image/jpeg";
            PDFFile inputPdfFile = PDFFile.Open(context.Server.MapPath("~/a.pdf"));
            // p must parse as an integer, and int.Parse throws if it is missing or not numeric.
            System.Drawing.Bitmap pageImage = inputPdfFile.GetPageImage(int.Parse(context.Request.QueryString["p"]), 120);
            pageImage.Save(context.Response.OutputStream, ImageFormat.Jpeg);
            pageImage.Dispose();
            inputPdfFile.Dispose();
        }

        public bool IsReusable {
            get {
                return false;
            }
        }
    }
}
