/*
 * Reads Word documents with Aspose.Words, following the same steps as the presentation code.
 * Import loads a file, with a password when one is given, reports its page count through totalPage
 * and maps load errors to result codes. Convert2pdf reloads the file and saves a 1-based inclusive
 * page range as PDF. Each call loads the document on its own.
 */
using System;
using Aspose.Words;
using static ConvertCore.OFCoreDefine;

namespace convertCore
{
    class Word
    {
        public static OFCoreResultErrorCode Import(string filepath,string pwd,ref int totalPage, ref bool needPwd)
        {
            OFCoreResultErrorCode resultCode = OFCoreResultErrorCode.OF_CORE_RT_FAILED;
            try
            {
                Document document = null;
                if (pwd.Length == 0)                
                    document = new Document(filepath);                
                else 
                {
                    LoadOptions loadOptions = new LoadOptions();
                    loadOptions.Password = pwd;
                    document = new Document(filepath,loadOptions);
                }              
                // Counts laid-out pages, so totalPage gives the numbering that Convert2pdf's page
                // range refers to.
                totalPage = document.PageCount;

                resultCode = OFCoreResultErrorCode.OF_CORE_RT_SUCC;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                if (e.Message.Contains("正由另一进程使用"))
                {
                    resultCode = OFCoreResultErrorCode.OF_CORE_RT_TAKEUP;
                }
                else if ("Invalid password" ==  e.Message  ||  "The document password is incorrect." == e.Message)
                {
                    resultCode = OFCoreResultErrorCode.OF_CORE_RT_WRONGPWD;
                }
                else
                {
                    resultCode = OFCoreResultErrorCode.OF_CORE_RT_WRONGFORMAT;
                }
            }
            return resultCode;
        }

        public static OFCoreResultErrorCode Convert2pdf(string filepath,string convertfilepath, int firstpage, int lastpage, string password)
		  {
            try
            {
                // Only the first page is made 0-based and lastpage stays 1-based, so lastpage -
                // firstpage is the inclusive count: pages 2..5 give start index 1 and count 5 - 1
                // = 4.
                firstpage--;                   
                Document document = null;
                if (password.Length == 0)                
                   document = new Document(filepath);
                else {
                    LoadOptions loadOptions = new LoadOptions();
                    loadOptions.Password = password;
                    document = new Document(filepath,loadOptions);
                }              
                
                // ExtractPages takes a start index and a page count and returns a new document.
                // The whole document is extracted this way too, since there is no full-range
                // shortcut here.
                Document target = document.ExtractPages(firstpage, lastpage - firstpage);               
                target.Save(convertfilepath, SaveFormat.Pdf);

                return OFCoreResultErrorCode.OF_CORE_RT_SUCC;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Any load, extract or save error is printed and reported as FAILED.
                return OFCoreResultErrorCode.OF_CORE_RT_FAILED;
            }
        }
    }

  
}
