// Part of the Aspose stand-ins: what they share. PdfPages writes lines of text as PDF pages with PdfPig;
// Package opens an Office package, decrypting a password-protected one with NPOI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NPOI.POIFS.FileSystem;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace Aspose
{
    static class PdfPages
    {
        const double Margin = 36;

        /// <summary>One page a list of lines, each page width x height points; the font shrinks until the lines fit.</summary>
        public static byte[] Write(IEnumerable<List<string>> pages, double width, double height)
        {
            PdfDocumentBuilder builder = new PdfDocumentBuilder();
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            foreach (List<string> lines in pages)
            {
                PdfPageBuilder page = builder.AddPage(width, height);
                List<string> text = lines.Select(line => new string(line.Select(c => Writable(page, font, c) ? c : '?').ToArray())).ToList();
                double widest = text.Select(line => Width(page, font, line)).DefaultIfEmpty(0).Max();
                double size = Math.Min(12, Math.Min((height - 2 * Margin) / (1.2 * text.Count), (width - 2 * Margin) / widest));
                for (int i = 0; i < text.Count; i++)
                {
                    page.AddText(text[i], size, new PdfPoint(Margin, height - Margin - 1.2 * size * (i + 1)), font);
                }
            }
            return builder.Build();
        }

        static bool Writable(PdfPageBuilder page, PdfDocumentBuilder.AddedFont font, char c)
        {
            try
            {
                page.MeasureText(c.ToString(), 1, new PdfPoint(0, 0), font);
                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        static double Width(PdfPageBuilder page, PdfDocumentBuilder.AddedFont font, string line)
        {
            return line.Length == 0 ? 0 : page.MeasureText(line, 1, new PdfPoint(0, 0), font).Last().EndBaseLine.X;
        }
    }

    static class Package
    {
        /// <summary>The package's bytes; an encrypted one (an OLE2 file with EncryptionInfo) decrypted with password.</summary>
        public static Stream Open(string path, string password, string noPassword, string wrongPassword)
        {
            byte[] bytes = File.ReadAllBytes(path);
            NPOIFSFileSystem fs = NPOIFSFileSystem.HasPOIFSHeader(bytes) ? new NPOIFSFileSystem(new MemoryStream(bytes)) : null;
            if (fs == null || !fs.Root.HasEntry("EncryptionInfo"))
            {
                return new MemoryStream(bytes);
            }
            if (string.IsNullOrEmpty(password))
            {
                throw new Exception(noPassword);
            }
            _ = typeof(NPOI.POIFS.Crypt.Agile.AgileDecryptor).Assembly; // NPOI finds the decryptor only in a loaded NPOI.OOXML
            MemoryStream plain = new MemoryStream();
            try
            {
                DocumentFactoryHelper.GetDecryptedStream(fs, password).CopyTo(plain);
            }
            catch (IOException e) when (e.Message == "password does not match")
            {
                throw new Exception(wrongPassword);
            }
            plain.Position = 0;
            return plain;
        }
    }
}
