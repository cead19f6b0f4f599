using NReco.PdfRenderer;
using SollaVex.Business.Domain;
using SollaVex.ReportsLibrary.ExternalTools;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Telerik.Windows.Controls;
using Telerik.Windows.Documents.FormatProviders.Pdf;
using Telerik.Windows.Documents.FormatProviders.Rtf;
using Telerik.Windows.Documents.Layout;

namespace SollaVex.ReportsLibrary.Helpers
{
    public static class DocHelper
    {
        public static List<document> UnpackAtachments(prot selectedProt, List<document> documents, TempFiles tempFiles, bool binary = false, string attachmentsFolder = null)
        {
            NReco.PdfRenderer.License.SetLicenseKey(
                "YOUR_LICENSE_OWNER","YOUR_LICENSE_KEY");
            List<document> docsToParse = new List<document>();
            foreach (var document in documents)
            {
                if (binary)
                {
                    if (!string.IsNullOrEmpty(document.details))
                    {
                        List<string> bitmaps = ConvertRtfToImg(ParsingHelper.ParseFields(document.details, selectedProt), tempFiles);
                        foreach (var bitmap in bitmaps)
                        {
                            var docClone = new document
                            {
                                details = null,
                                link = bitmap,
                                sort = document.sort,
                                prot_id = document.prot_id,
                                type_id = document.type_id,                                
                            };
                            tempFiles.Add(docClone.link);
                            docsToParse.Add(docClone);
                        }
                    }
                }

                if (!binary)
                {
                    if (string.IsNullOrEmpty(document.link))
                    {
                        docsToParse.Add(document);
                    }
                    else if (document.link_validated != null)
                    {
                        if (!string.IsNullOrEmpty(document.link) &&
                            ((Path.GetExtension(document?.link) == ".jpg")
                             || (Path.GetExtension(document?.link) == ".png")
                             || (Path.GetExtension(document?.link) == ".bmp")
                            )
                        )
                        {
                            docsToParse.Add(document);
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(document.link) && Path.GetExtension(document?.link) == ".pdf")
                            {
                                var converter = new NReco.PdfRenderer.PdfToImageConverter();
                                converter.Dpi = 300;
                                document.link = Path.Combine(document.link);
                                string[] result = null;
                                try
                                {
                                    result = converter.GenerateImages(document.link, NReco.PdfRenderer.ImageFormat.Png, Path.GetTempPath());
                                }
                                catch (PdfToImageException)
                                {
                                    try
                                    {
                                        var localAttachemnt = AttachmentsHelper.GetPathFromAttachmentsFolder(document.link, attachmentsFolder);
                                        if (File.Exists(localAttachemnt))
                                        {
                                            result = converter.GenerateImages(localAttachemnt, NReco.PdfRenderer.ImageFormat.Png, Path.GetTempPath());
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                    }
                                    
                                }

                                int i = 0;
                                foreach (var res in result ?? new string[0])
                                {
                                    var d = new document
                                    {
                                        details = document.details,
                                        link = res,
                                        sort = document.sort,
                                        prot_id = document.prot_id,
                                        type_id = document.type_id,
                                    };
                                    if (i++ == 0)
                                    {
                                        d.noprint = document.noprint;
                                        d.description = document.description;
                                    }
                                    else
                                    {
                                        d.noprint = 1;
                                        d.details = null;
                                        d.description = null;
                                    }
                                    tempFiles.Add(d.link);
                                    docsToParse.Add(d);
                                }
                            }
                            else if (!string.IsNullOrEmpty(document.link) && Path.GetExtension(document?.link) == ".pdr")
                            {
                                string destFileName = null;
                                string sourceFileName = null;

                                try
                                {
                                    #region ToLocal
                                    //*************************************************************************************
                                    //TO LOCAL
                                    //*************************************************************************************
                                    destFileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(document.link));
                                    destFileName = Path.ChangeExtension(destFileName, ".bmp");
                                    if (File.Exists(destFileName))
                                    {
                                        File.Delete(destFileName);
                                    }

                                    sourceFileName = new string(document.link.ToArray());
                                    Process p = new Process()
                                    {
                                        StartInfo =
                                    {
                                        FileName =
                                            Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "ExternalTools", "PdrToImg.exe"),
                                        Arguments = string.Format("\"{0}\" \"{1}\"", sourceFileName, destFileName),
                                        RedirectStandardOutput = true,
                                        UseShellExecute = false,
                                        CreateNoWindow = true
                                    }
                                    };
                                    p.Start();
                                    p.WaitForExit();
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception(string.Format("{0} {1}", "Problem z plikiem: ", document.link));
                                }
                                //*************************************************************************************
                                #endregion
                                var docClone = new document
                                {
                                    noprint = document.noprint,
                                    description = document.description,
                                    details = document.details,
                                    sort = document.sort,
                                    prot_id = document.prot_id,
                                    type_id = document.type_id,
                                    link = destFileName,
                                };
                                tempFiles.Add(docClone.link);
                                docsToParse.Add(docClone);
                            }
                        }
                    }
                }
            }

            return docsToParse;
        }

        public static List<string> ConvertRtfToImg(string rtfText, TempFiles tempFiles)
        {
            var tcs = new TaskCompletionSource<List<string>>();
            Thread thread = new Thread(() =>
            {
                try
                {
                    List<string> tempBitmaps = GenerateImages(rtfText, tempFiles);
                    tcs.SetResult(tempBitmaps);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });

            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task.Result;
        }

        private static List<string> GenerateImages(string rtfText, TempFiles tempFiles)
        {
            List<string> tempBitmaps = new List<string>();
            var rtbArguments = new RadRichTextBox();
            RtfFormatProvider rtfProvArguments = new RtfFormatProvider();
            rtbArguments.Document = rtfProvArguments.Import(rtfText);
            PdfFormatProvider pdfProvider = new PdfFormatProvider();
            var document = rtbArguments.Document;
            foreach (var section in document.Sections)
            {
                section.PageMargin = new Padding(1);
            }
            using (var pdfStream = new MemoryStream())
            {
                pdfProvider.Export(document, pdfStream);
                var converter = new NReco.PdfRenderer.PdfToImageConverter();
                converter.Dpi = 300;
                pdfStream.Position = 0;
                var imageNames = converter.GenerateImages(pdfStream, NReco.PdfRenderer.ImageFormat.Png, Path.GetTempPath());
                tempFiles.AddRange(imageNames);
                tempBitmaps.AddRange(imageNames);
            }
            return tempBitmaps;
        }

        private static void CropImages(List<string> fileNames, Rectangle cropArea)
        {
            foreach (var fileName in fileNames)
            {
                try
                {
                    Bitmap bmp = Image.FromFile(fileName) as Bitmap;
                    Bitmap target = new Bitmap(cropArea.Width, cropArea.Height);
                    using (Graphics g = Graphics.FromImage(target))
                    {
                        g.DrawImage(bmp, new Rectangle(0, 0, target.Width, target.Height),
                            cropArea,
                            GraphicsUnit.Pixel);
                    }

                    target.Save(fileName);
                }
                catch (System.Exception)
                {
                }
            }

        }

        internal static Image GetImage(string fileName)
        {
            Image result = null;
            if (string.IsNullOrEmpty(fileName)) return result;
            if (!File.Exists(fileName))
                return DrawText($"Brak pliku w poniższej lokalizacji. Brakujące pliki można umieścić w folderze załączników! Brakujący plik: {fileName}", new Font("Arial", 32.0f), Color.Red, Color.Transparent);
            try
            {
                string extension = Path.GetExtension(fileName).ToLower();
                if (!extension.Equals(".bmp")
                    && !extension.Equals(".gif")
                    && !extension.Equals(".jpg")
                    && !extension.Equals(".jpeg")
                    && !extension.Equals(".png")
                    && !extension.Equals(".ico")
                    && !extension.Equals(".svg")
                    && !extension.Equals(".b64")
                    )
                    return result;

                using (Bitmap bitmap = new Bitmap(fileName))
                {
                    if (bitmap.Size.Width > bitmap.Height)
                    {
                        bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    }

                    result = new Bitmap(bitmap);
                }
            }
            catch (Exception ex)
            {
                result = null;
            }

            return result;
        }

        internal static Image DrawText(string text, Font font, Color textColor, Color backColor)
        {
            //first, create a dummy bitmap just to get a graphics object
            Image img = new Bitmap(1, 1);
            Graphics drawing = Graphics.FromImage(img);

            SizeF textSize = drawing.MeasureString(text, font);

            //free up the dummy image and old graphics object
            img.Dispose();
            drawing.Dispose();

            img = new Bitmap(2100, 2970);

            drawing = Graphics.FromImage(img);

            //paint the background
            drawing.Clear(backColor);

            //create a brush for the text
            Brush textBrush = new SolidBrush(textColor);
            Rectangle area = new Rectangle(0, 0, img.Width, img.Height);
            
            drawing.DrawString(text, font, textBrush, area);

            drawing.Save();

            textBrush.Dispose();
            drawing.Dispose();

            return img;
        }
    }
}
