/*
 * Extracts the text of a PDF into a plain text file, one entry per non-empty page, but only when
 * the third argument matches a checksum computed from the input path. Licence keys are registered
 * first. The path is then hashed, the document is loaded with GdPicture, each page's text is
 * collected in page order, and the list is written with File.WriteAllLines.
 */
using System;
using System.IO;
using System.Collections.Generic;

using GdPicture9;

namespace PdfLL
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var lic = new GdPicture9.LicenseManager();
            lic.RegisterKEY("YOUR_GDPICTURE_LICENSE_KEY");
            lic.RegisterKEY("YOUR_GDPICTURE_OCR_LICENSE_KEY");

            // Any other argument count, an unparseable third argument or a wrong checksum ends the
            // program silently with exit code 0.
            if (args.Length == 3)
            {
                string fi = args[0];
                string fo = args[1];
                int check = 0;
                if (int.TryParse(args[2], out check))
                {
                    int hh = (17);
                    int dt = fi.Length;
                    // The loop runs 91 times. Each pass adds the character at index hh modulo the
                    // path length, so the sum depends on both the path's content and its length;
                    // for "ab" the first pass adds 'b' (98), giving 115.
                    for (int s = 0; s < (3 * 30 + 1); s++)
                    {
                        int aa = hh % dt;
                        hh += fi[aa];
                    }

                    if (check == hh)
                    {
                        var gd = new GdPicturePDF();
                        var status = gd.LoadFromFile(fi, true);
                        if (status == GdPicture9.GdPictureStatus.OK)
                        {
                            int pc = gd.GetPageCount();
                            if (pc > 0)
                            {
                                var li = new List<string>();
                                for (int i = 0; i < pc; i++)
                                {
                                    // Page numbers are 1-based, hence i + 1.
                                    gd.SelectPage(i + 1);
                                    string tx = gd.GetPageText();
                                    if (tx == null)
                                        tx = "";
                                    // Every page is trimmed, so pages of pure whitespace are skipped.
                                    tx = tx.Trim('\n', '\r', ' ');
                                    // Empty pages are dropped, so entries in the output no longer
                                    // line up with page numbers.
                                    if (tx.Length > 0)
                                        li.Add(tx);
                                }

                                // A write failure is reported and sets the exit code; a document
                                // with no pages writes no file.
                                try
                                {
                                    File.WriteAllLines(fo, li.ToArray());
                                }
                                catch (Exception e)
                                {
                                    Console.Error.WriteLine(e.Message);
                                    Environment.ExitCode = 1;
                                }

                            }
                            // Reached whether or not the output file was written.
                            gd.CloseDocument();
                        }

                    }
                }
            }
        }
    }


}
