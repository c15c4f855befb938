/*
 * xUnit tests that drive Program.Main and the Excel, Word and Ppt handlers against fixture files
 * in the test output folder. They check result codes, page counts, and the text and size of each
 * page in the produced PDFs. Fixture names starting with "text" are swapped for a fresh temporary
 * plain-text file to exercise the wrong-format path. The expected codes are 0 for success, 1 for a
 * missing or wrong password, 2 for a wrong format and 3 for a failure.
 */
using System;
using System.IO;
using System.Linq;
using convertCore;
using UglyToad.PdfPig;
using Xunit;

namespace ConvertCore.Tests
{
    public class ConvertTests
    {
        /// <summary>A fixture's path; "text" names a text file that is no document.</summary>
        static string Fixture(string name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "fixtures", name);
            if (name.StartsWith("text"))
            {
                // The GUID prefix gives each call its own file while keeping the name's extension,
                // so "text.xlsx" still routes to Excel.
                path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + name);
                File.WriteAllText(path, "no document");
            }
            return path;
        }

        [Theory]
        [InlineData("import book.xlsx", 0)]
        [InlineData("import text.txt", 2)]
        [InlineData("import", 3)]
        public void MainAnswersTheResultCode(string line, int code)
        {
            // Only the second token is a file name and goes through Fixture; e.g. "import
            // text.txt" becomes "import" plus a temp path ending in text.txt.
            string[] args = line.Split(' ').Select((arg, i) => i == 1 ? Fixture(arg) : arg).ToArray();
            Assert.Equal(code, Program.Main(args));
        }

        [Theory]
        [InlineData("book.xlsx", "", 0, 3)]
        [InlineData("book-secret.xlsx", "secret", 0, 3)]
        [InlineData("book-secret.xlsx", "wrong", 1, 0)]
        [InlineData("text.xlsx", "", 2, 0)]
        [InlineData("memo.docx", "", 0, 3)]
        [InlineData("memo-secret.docx", "secret", 0, 3)]
        [InlineData("memo-secret.docx", "wrong", 1, 0)]
        [InlineData("text.docx", "", 2, 0)]
        [InlineData("deck.pptx", "", 0, 3)]
        [InlineData("deck-secret.pptx", "secret", 0, 3)]
        [InlineData("deck-secret.pptx", "", 1, 0)]
        [InlineData("deck-secret.pptx", "wrong", 1, 0)]
        [InlineData("text.pptx", "", 2, 0)]
        public void ImportCountsPages(string file, string pwd, int code, int pages)
        {
            int totalPage = 0;
            bool needPwd = false;
            string path = Fixture(file);
            // Dispatch mirrors Program's extension test, except that every extension other than
            // .xlsx and .docx goes to Ppt.
            OFCoreDefine.OFCoreResultErrorCode output = Path.GetExtension(file) switch
            {
                ".xlsx" => Excel.Import(path, pwd, ref totalPage, ref needPwd),
                ".docx" => Word.Import(path, pwd, ref totalPage, ref needPwd),
                _ => Ppt.Import(path, pwd, ref totalPage, ref needPwd),
            };
            // Comparing one tuple reports code and page count together; a failed import is
            // expected to leave totalPage at 0.
            Assert.Equal((code, pages), ((int)output, totalPage));
        }

        [Theory]
        [InlineData("book.xlsx 2 3", "South sheet 595x842|West sheet 595x842")]
        [InlineData("missing.xlsx 1 1", null)]
        [InlineData("memo.docx 2 2", "Page two text 595x842")]
        [InlineData("deck.pptx 2 3", "Beta figures 780x540|Gamma plans 780x540")]
        [InlineData("deck-secret.pptx 1 3 secret", "Quarterly reviewAlpha line 780x540|Beta figures 780x540|Gamma plans 780x540")]
        public void Convert2pdfWritesThosePages(string line, string pages)
        {
            string[] args = line.Split(' ');
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            // Tokens after the file name are the first page, last page and optional password,
            // appended after the input path and a temp output path.
            int code = Program.Main(new[] { "convert", Fixture(args[0]), pdf }.Concat(args.Skip(1)).ToArray());
            // A null expectation marks a case that must end in code 3, with no PDF opened.
            Assert.Equal(pages == null ? 3 : 0, code);
            if (pages != null)
            {
                using PdfDocument document = PdfDocument.Open(pdf);
                // Each page becomes its text plus width x height in points, joined with "|"; lines
                // on one page come back without separators, as in "Quarterly reviewAlpha line".
                Assert.Equal(pages, string.Join("|", document.GetPages().Select(page => $"{page.Text} {page.Width}x{page.Height}")));
            }
        }
    }
}
