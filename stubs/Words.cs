// Stand-in for Aspose.Words: the members that src/Word.cs calls. The Open XML SDK reads a .docx; a page is
// the body text between explicit page breaks (no layout engine: long text is not wrapped onto more pages).
using System.Collections.Generic;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public enum SaveFormat
    {
        Pdf
    }

    public class LoadOptions
    {
        public string Password { get; set; }
    }

    public class Document
    {
        readonly List<List<string>> pages = new List<List<string>> { new List<string>() };

        public Document(string file) : this(file, new LoadOptions())
        {
        }

        public Document(string file, LoadOptions options)
        {
            string incorrect = "The document password is incorrect.";
            using WordprocessingDocument document = WordprocessingDocument.Open(Package.Open(file, options.Password, incorrect, incorrect), false);
            foreach (Paragraph paragraph in document.MainDocumentPart.Document.Body.Descendants<Paragraph>())
            {
                string line = "";
                foreach (OpenXmlElement element in paragraph.Descendants())
                {
                    if (element is Text text)
                    {
                        line += text.Text;
                    }
                    else if (element is Break br && br.Type?.Value == BreakValues.Page)
                    {
                        pages[^1].Add(line);
                        pages.Add(new List<string>());
                        line = "";
                    }
                }
                pages[^1].Add(line);
            }
        }

        Document(List<List<string>> pages)
        {
            this.pages = pages;
        }

        public int PageCount => pages.Count;

        public Document ExtractPages(int index, int count)
        {
            return new Document(pages.GetRange(index, count));
        }

        public void Save(string file, SaveFormat format)
        {
            // This stub ignores format and writes each page as plain Helvetica text on a fixed
            // A4-sized page, while Aspose.Words renders in the given format with the document's
            // own page setup and formatting.
            File.WriteAllBytes(file, PdfPages.Write(pages, 595, 842));
        }
    }
}
