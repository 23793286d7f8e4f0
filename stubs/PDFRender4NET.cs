// Stand-in for O2S PDFRender4NET's PDFFile: Debian's pdftoppm renders the page.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace O2S.Components.PDFRender4NET {
    public class PDFFile : IDisposable {
        string fileName;

        public static PDFFile Open(string fileName) {
            return new PDFFile { fileName = fileName };
        }

        public Bitmap GetPageImage(int pageIndex, int dpi) {
            Process pdftoppm = Process.Start(new ProcessStartInfo("pdftoppm", string.Format("-f {0} -l {0} -r {1} -png -singlefile \"{2}\"", pageIndex + 1, dpi, fileName)) { UseShellExecute = false, RedirectStandardOutput = true });
            MemoryStream png = new MemoryStream();
            pdftoppm.StandardOutput.BaseStream.CopyTo(png);
            pdftoppm.WaitForExit();
            if (pageIndex < 0 || pdftoppm.ExitCode != 0)
                throw new ArgumentOutOfRangeException("pageIndex");
            return new Bitmap(png);
        }

        public void Dispose() {
        }
    }
}
