/*
 * Parses the command line into an import or a convert request, picks the Excel, Word or Ppt
 * handler from the second argument's file extension, and prints the handler's result code. For
 * import it also prints the page count. The same code is returned as the process exit status. A
 * file whose extension matches none of the three kinds keeps OF_CORE_RT_WRONGFORMAT, and a
 * malformed command prints usage and keeps OF_CORE_RT_FAILED.
 */
using System;
using System.IO;

using ConvertCore;

namespace convertCore
{
    class Program
    {
        /// <summary>
        /// import <file> [password]: 打印结果码和总页数
        /// convert <file> <pdf> <firstpage> <lastpage> [password]: 打印结果码
        /// 返回结果码的数值
        /// </summary>
        public static int Main(string[] args)
        {
            OFCoreDefine.OFCoreResultErrorCode output = OFCoreDefine.OFCoreResultErrorCode.OF_CORE_RT_FAILED;
            // The extension is lower-cased, so "Book.XLSX" still selects Excel; with fewer than
            // two arguments it is empty and none of the three flags below is set.
            string ext = args.Length > 1 ? Path.GetExtension(args[1]).ToLowerInvariant() : "";
            bool excel = ext == ".xls" || ext == ".xlsx";
            bool word = ext == ".doc" || ext == ".docx";
            bool ppt = ext == ".ppt" || ext == ".pptx";
            if (args.Length >= 2 && args.Length <= 3 && args[0] == "import")
            {
                // The optional third argument is the password, defaulting to an empty string when
                // only the verb and the file are given.
                string pwd = args.Length == 3 ? args[2] : "";
                int totalPage = 0;
                bool needPwd = false;
                // Set before dispatch so an unmatched extension reports WRONGFORMAT while
                // totalPage stays 0, e.g. "import notes.txt" prints "OF_CORE_RT_WRONGFORMAT 0",
                // since the enum prints by name.
                output = OFCoreDefine.OFCoreResultErrorCode.OF_CORE_RT_WRONGFORMAT;
                if (excel)
                {
                    output = Excel.Import(args[1], pwd, ref totalPage, ref needPwd);
                }
                else if (word)
                {
                    output = Word.Import(args[1], pwd, ref totalPage, ref needPwd);
                }
                else if (ppt)
                {
                    output = Ppt.Import(args[1], pwd, ref totalPage, ref needPwd);
                }
                Console.WriteLine(output + " " + totalPage);
            }
            else if (args.Length >= 5 && args.Length <= 6 && args[0] == "convert" && int.TryParse(args[3], out int firstpage) && int.TryParse(args[4], out int lastpage))
            {
                // Reached only when both page numbers parse as integers; a non-numeric page such
                // as "x" falls through to the usage branch with the FAILED code.
                string password = args.Length == 6 ? args[5] : "";
                output = OFCoreDefine.OFCoreResultErrorCode.OF_CORE_RT_WRONGFORMAT;
                if (excel)
                {
                    output = Excel.Convert2pdf(args[1], args[2], firstpage, lastpage, password);
                }
                else if (word)
                {
                    output = Word.Convert2pdf(args[1], args[2], firstpage, lastpage, password);
                }
                else if (ppt)
                {
                    output = Ppt.Convert2pdf(args[1], args[2], firstpage, lastpage, password);
                }
                Console.WriteLine(output);
            }
            else
            {
                // Printed for a wrong verb, a wrong argument count or unparsable page numbers;
                // output is still OF_CORE_RT_FAILED here.
                Console.WriteLine("usage: import <file> [password]");
                Console.WriteLine("       convert <file> <pdf> <firstpage> <lastpage> [password]");
            }
            // The enum's numeric value becomes the exit code, which the tests read back directly.
            return (int)output;
        }
    }
}
