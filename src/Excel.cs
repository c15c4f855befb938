/*
 * Loads an Excel workbook through Aspose.Cells, with a password when one is given, and either
 * counts its worksheets or renders a contiguous range of them to a PDF file. Each method opens the
 * workbook itself, so the two calls share no state. Both methods report the outcome as an
 * OFCoreResultErrorCode instead of throwing. Import's page count equals the sheet count because
 * Convert2pdf renders one page per sheet.
 */
using System;
using System.IO;

using Aspose.Cells;
using Aspose.Pdf;

using ConvertCore;

namespace convertCore
{
    class Excel
    {
        /// <summary>
        /// 加载excel文件,并返回文件的总页数
        /// </summary>
        /// <param name="filepath">源文件的路径,该函数不做判断处理</param>
        /// <param name="pwd">加载文件所需要的密码</param>
        /// <param name="totalPage">总共含有的页面数</param>
        /// <param name="needPwd">加载的文件是否需要密码</param>
        public static OFCoreDefine.OFCoreResultErrorCode Import(string filepath,string pwd,ref int totalPage,ref bool needPwd)
        {
            // Starts as FAILED and is overwritten on both the success path and the exception path.
            OFCoreDefine.OFCoreResultErrorCode output = OFCoreDefine.OFCoreResultErrorCode.OF_CORE_RT_FAILED;
            try
            {
                Aspose.Cells.Workbook tempWorkbook = null;
                // An empty password uses the plain constructor; any other value is passed through
                // LoadOptions.
                if (pwd.Length == 0)
                {
                    tempWorkbook = new Aspose.Cells.Workbook(filepath);
                }
                else
                {
                    Aspose.Cells.LoadOptions options = new Aspose.Cells.LoadOptions();
                    options.Password = pwd;
                    tempWorkbook = new Aspose.Cells.Workbook(filepath, options);

                }
                totalPage = tempWorkbook.Worksheets.Count;

                output = OFCoreDefine.OFCoreResultErrorCode.OF_CORE_RT_SUCC;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Exceptions are classified by message text: a message containing the localized
                // "used by another process" phrase maps to TAKEUP, exactly "Invalid password."
                // maps to WRONGPWD, and anything else maps to WRONGFORMAT.
                if (ex.Message.Contains("正由另一进程使用"))
                {
                    output = OFCoreDefine.OFCoreResultErrorCode.OF_CORE_RT_TAKEUP;
                }
                else if ("Invalid password." == ex.Message)
                {
                    output = OFCoreDefine.OFCoreResultErrorCode.OF_CORE_RT_WRONGPWD;
                }
                else
                {
                    output = OFCoreDefine.OFCoreResultErrorCode.OF_CORE_RT_WRONGFORMAT;
                }
            }
            return output;
        }
        /// <summary>
        /// 转化excel文件到pdf文件
        /// </summary>
        /// <param name="filepath">excel文件路径</param>
        /// <param name="convertfilepath">将要生成的pdf文件的全路径</param>
        /// <param name="firstpage">转换的起始位置,从1开始</param>
        /// <param name="lastpage">转换的终止位置,从1开始</param>
        /// <param name="password">成功加载文件所需要的密码</param>
        public static OFCoreDefine.OFCoreResultErrorCode Convert2pdf(string filepath, string convertfilepath, int firstpage, int lastpage, string password)
        {
            try
            {
                MemoryStream pdfStream = new MemoryStream();
                Aspose.Cells.Workbook tempWorkbook = null;
                
                if (password.Length == 0)
                {
                    tempWorkbook = new Aspose.Cells.Workbook(filepath);
                }
                else
                {
                    Aspose.Cells.LoadOptions options = new Aspose.Cells.LoadOptions();
                    options.Password = password;
                    tempWorkbook = new Aspose.Cells.Workbook(filepath, options);

                }

                // Removes the leading sheets so the requested first page lands at index 0; for
                // example, firstpage 2 and lastpage 4 on six sheets removes one sheet, leaving
                // five.
                for (int i = 0; i < firstpage - 1; i++)
                {
                    tempWorkbook.Worksheets.RemoveAt(0);
                }
                // Then trims from the end until keepCount sheets remain: in that example keepCount
                // is 3, so two more sheets go and original sheets 2 to 4 are kept.
                int keepCount = lastpage - firstpage + 1;
                while (tempWorkbook.Worksheets.Count > 0 && tempWorkbook.Worksheets.Count > keepCount)
                {
                    tempWorkbook.Worksheets.RemoveAt(tempWorkbook.Worksheets.Count - 1);
                }

                Aspose.Cells.PdfSaveOptions pdf = new Aspose.Cells.PdfSaveOptions();
                // Putting each sheet, with all its columns, on one page keeps the PDF page count
                // equal to the number of kept sheets.
                pdf.OnePagePerSheet = true;
                pdf.OptimizationType = Aspose.Cells.Rendering.PdfOptimizationType.Standard;
                pdf.AllColumnsInOnePagePerSheet = true;
                tempWorkbook.Save(pdfStream, pdf);

                // The rendered PDF is reloaded from memory with Aspose.Pdf and saved to the target
                // path from there.
                Aspose.Pdf.Document pdfDocument = new Aspose.Pdf.Document(pdfStream);
                pdfStream.Flush();

                pdfDocument.Save(convertfilepath, Aspose.Pdf.SaveFormat.Pdf);

                return OFCoreDefine.OFCoreResultErrorCode.OF_CORE_RT_SUCC;
            }
            catch (Exception ex)
            {
                // Any exception from loading, trimming or saving is reported only as FAILED,
                // without Import's finer codes.
                Console.WriteLine(ex.Message);
                return OFCoreDefine.OFCoreResultErrorCode.OF_CORE_RT_FAILED;
            }           
        }
    }
}
