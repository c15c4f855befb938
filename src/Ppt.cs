/*
 * Reads PowerPoint presentations with Aspose.Slides. Import opens a file, with a password when one
 * is given, reports its slide count through totalPage and maps load failures to result codes.
 * Convert2pdf reopens the file and writes a 1-based inclusive slide range to PDF on an A4 page
 * size. The two calls share no state and each loads the presentation itself, so the same password
 * has to be passed to both.
 */
using System;
using Aspose.Slides;
using Aspose.Slides.Export;
using static ConvertCore.OFCoreDefine;

namespace convertCore
{
    class Ppt
    {
        public static OFCoreResultErrorCode Import(string filepath,string pwd,ref int totalPage, ref bool needPwd)
        {
            OFCoreResultErrorCode resultCode = OFCoreResultErrorCode.OF_CORE_RT_FAILED;
            try
            {
                Presentation pres = null;
                // An empty password loads the file without options; any non-empty password goes
                // through LoadOptions instead.
                if (pwd.Length == 0)                
                    pres = new Presentation(filepath);
                else 
                {
                    LoadOptions loadOptions = new LoadOptions();
                    loadOptions.Password = pwd;
                    pres = new Presentation(filepath,loadOptions);

                }              
                // For a presentation the page count is the number of slides, which is the
                // numbering Convert2pdf's range uses.
                totalPage = pres.Slides.Count;

                resultCode = OFCoreResultErrorCode.OF_CORE_RT_SUCC;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Failures are told apart only by exception message text: a message holding this
                // fixed text maps to TAKEUP.
                if (e.Message.Contains("正由另一进程使用"))
                {
                    resultCode = OFCoreResultErrorCode.OF_CORE_RT_TAKEUP;
                }
                else if (e.Message.Contains("Password is null.") ||
                      e.Message.Contains("Invalid password."))
                {
                    resultCode = OFCoreResultErrorCode.OF_CORE_RT_WRONGPWD;
                }
                else
                {
                    // Every other failure, such as a file that is not a presentation, is reported
                    // as a wrong format.
                    resultCode = OFCoreResultErrorCode.OF_CORE_RT_WRONGFORMAT;
                }
            }
            return resultCode;
        }

        public static OFCoreResultErrorCode Convert2pdf(string filepath,string convertfilepath, int firstpage, int lastpage, string password)
		  {
            try
            {
                Presentation pres = null;
                if (password.Length == 0)
                    pres = new Presentation(filepath);
                else
                {
                    LoadOptions loadOptions = new LoadOptions();
                    loadOptions.Password = password;
                    pres = new Presentation(filepath, loadOptions);

                }

                Presentation target = null;             
                // When the inclusive range is as long as the file, for example 1..10 of 10 slides,
                // the loaded presentation is saved as is, with no cloning.
                if (lastpage - firstpage + 1 == pres.Slides.Count)
                {
                    target = pres;
                }
                else
                {
                    // Turns the 1-based page numbers into 0-based Slides indexes, so 3..5 becomes
                    // 2..4.
                    firstpage--;
                    lastpage--;

                    // A new presentation starts with one blank slide, which is removed so the PDF
                    // holds only the cloned slides.
                    target = new Presentation(); 
                    if (target.Slides.Count == 1)
                        target.Slides.RemoveAt(0);    
                   // The loop is inclusive at both ends, so indexes 2..4 clone three slides in
                   // their original order.
                   for (int j = firstpage; j <= lastpage; j++)
                   {
                       ISlide  slide = pres.Slides[j];
                        target.Slides.AddClone(slide);
                    }
                }                

                // Both the full and the partial presentation are resized to A4, with content
                // scaled to fit, before saving.
                target.SlideSize.SetSize(SlideSizeType.A4Paper, SlideSizeScaleType.EnsureFit);
                target.Save(convertfilepath, SaveFormat.Pdf);

                return OFCoreResultErrorCode.OF_CORE_RT_SUCC;

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                // Any error, including a slide index outside the presentation, is printed and
                // reported as FAILED.
                return OFCoreResultErrorCode.OF_CORE_RT_FAILED;
            }
        }

    }
}
