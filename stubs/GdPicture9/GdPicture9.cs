// Stands in for GdPicture.NET 9, which its vendor sells: reads PDFs with PdfPig.
using System;
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace GdPicture9
{
    public enum GdPictureStatus { OK, Error }

    public class LicenseManager
    {
        // No key can be had, so every key is refused.
        public bool RegisterKEY(string key) { return false; }
    }

    public class GdPicturePDF
    {
        PdfDocument doc;
        int page;

        public GdPictureStatus LoadFromFile(string path, bool flag)
        {
            try { doc = PdfDocument.Open(path); }
            catch (Exception) { return GdPictureStatus.Error; }
            return GdPictureStatus.OK;
        }

        public int GetPageCount() { return doc.NumberOfPages; }
        public void SelectPage(int number) { page = number; }
        public string GetPageText() { return ContentOrderTextExtractor.GetText(doc.GetPage(page)); }
        public void CloseDocument() { doc.Dispose(); }
    }
}
