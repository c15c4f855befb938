// Stand-in for Aspose.Pdf: the members that src/Excel.cs calls. Document takes a whole PDF, which PdfPig
// must open, and Save writes it to a file.
using System.IO;
using UglyToad.PdfPig;

namespace Aspose.Pdf
{
    public enum SaveFormat
    {
        Pdf
    }

    public class Document
    {
        readonly byte[] bytes;

        public Document(Stream stream)
        {
            MemoryStream copy = new MemoryStream();
            stream.Position = 0;
            stream.CopyTo(copy);
            bytes = copy.ToArray();
            PdfDocument.Open(bytes).Dispose();
        }

        public void Save(string file, SaveFormat format)
        {
            File.WriteAllBytes(file, bytes);
        }
    }
}
