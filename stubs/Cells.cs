// Stand-in for Aspose.Cells: the members that src/Excel.cs calls. NPOI loads the workbook;
// Save writes each sheet's cell text as one PDF page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.SS.UserModel;

namespace Aspose.Cells
{
    public class LoadOptions
    {
        public string Password { get; set; }
    }

    public class PdfSaveOptions
    {
        public bool OnePagePerSheet { get; set; }
        public bool AllColumnsInOnePagePerSheet { get; set; }
        public Rendering.PdfOptimizationType OptimizationType { get; set; }
    }

    public class Workbook
    {
        readonly IWorkbook workbook;

        public Workbook(string file) : this(file, new LoadOptions())
        {
        }

        public Workbook(string file, LoadOptions options)
        {
            try
            {
                workbook = WorkbookFactory.Create(new MemoryStream(File.ReadAllBytes(file)), options.Password, false);
            }
            catch (IOException e) when (e.Message == "password does not match")
            {
                throw new Exception("Invalid password.");
            }
            Worksheets = new WorksheetCollection(workbook);
        }

        public WorksheetCollection Worksheets { get; }

        /// <summary>
        /// This stub ignores every PdfSaveOptions setting and writes only each sheet's formatted
        /// cell text on one A4-sized page per sheet, whereas Aspose.Cells renders the sheets'
        /// layout and honours options such as OnePagePerSheet.
        /// </summary>
        public void Save(Stream stream, PdfSaveOptions options)
        {
            DataFormatter formatter = new DataFormatter();
            IFormulaEvaluator evaluator = workbook.GetCreationHelper().CreateFormulaEvaluator();
            IEnumerable<List<string>> pages = Enumerable.Range(0, workbook.NumberOfSheets).Select(i => workbook.GetSheetAt(i).Cast<IRow>()
                .Select(row => string.Join(" ", row.Cells.Select(cell => formatter.FormatCellValue(cell, evaluator)))).ToList());
            stream.Write(PdfPages.Write(pages, 595, 842));
        }
    }

    public class WorksheetCollection
    {
        readonly IWorkbook workbook;

        internal WorksheetCollection(IWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count => workbook.NumberOfSheets;

        public void RemoveAt(int index)
        {
            workbook.RemoveSheetAt(index);
        }
    }
}

namespace Aspose.Cells.Rendering
{
    public enum PdfOptimizationType
    {
        Standard
    }
}
