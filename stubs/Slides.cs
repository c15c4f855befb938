// Stand-in for Aspose.Slides: the members that src/Ppt.cs calls. The Open XML SDK reads a .pptx, each slide
// its text paragraphs; Save writes one PDF page a slide, at the slide size.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using P = DocumentFormat.OpenXml.Presentation;

namespace Aspose.Slides
{
    public enum SlideSizeType
    {
        A4Paper
    }

    public enum SlideSizeScaleType
    {
        EnsureFit
    }

    public class LoadOptions
    {
        public string Password { get; set; }
    }

    public interface ISlide
    {
        List<string> Lines { get; }
    }

    class Slide : ISlide
    {
        public List<string> Lines { get; init; }
    }

    public class SlideCollection : List<ISlide>
    {
        public ISlide AddClone(ISlide slide)
        {
            // The clone here carries only the slide's text lines, unlike Aspose.Slides, which
            // copies the whole slide with its shapes and layout.
            Slide clone = new Slide { Lines = new List<string>(slide.Lines) };
            Add(clone);
            return clone;
        }
    }

    public class SlideSize
    {
        internal double Width = 720, Height = 540;

        /// <summary>A4 paper as presentations know it: 10.83 x 7.5 in.</summary>
        public void SetSize(SlideSizeType type, SlideSizeScaleType scale)
        {
            // This stub ignores both arguments and sets a fixed 780 x 540 point size, whereas
            // Aspose.Slides applies the given size type and scales the slide content.
            Width = 780;
            Height = 540;
        }
    }

    public class Presentation
    {
        /// <summary>One blank slide.</summary>
        public Presentation()
        {
            Slides.Add(new Slide { Lines = new List<string>() });
        }

        public Presentation(string file) : this(file, new LoadOptions())
        {
        }

        public Presentation(string file, LoadOptions options)
        {
            using PresentationDocument document = PresentationDocument.Open(Package.Open(file, options.Password, "Password is null.", "Invalid password."), false);
            PresentationPart part = document.PresentationPart;
            SlideSize.Width = part.Presentation.SlideSize.Cx / 12700.0;
            SlideSize.Height = part.Presentation.SlideSize.Cy / 12700.0;
            foreach (P.SlideId id in part.Presentation.SlideIdList.Elements<P.SlideId>())
            {
                SlidePart slide = (SlidePart)part.GetPartById(id.RelationshipId);
                Slides.Add(new Slide { Lines = slide.Slide.Descendants<A.Paragraph>().Select(p => string.Concat(p.Descendants<A.Text>().Select(t => t.Text))).ToList() });
            }
        }

        public SlideCollection Slides { get; } = new SlideCollection();

        public SlideSize SlideSize { get; } = new SlideSize();

        public void Save(string file, Export.SaveFormat format)
        {
            File.WriteAllBytes(file, PdfPages.Write(Slides.Select(slide => slide.Lines), SlideSize.Width, SlideSize.Height));
        }
    }
}

namespace Aspose.Slides.Export
{
    public enum SaveFormat
    {
        Pdf
    }
}
