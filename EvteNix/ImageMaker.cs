/*
 * Renders a string as black, filled glyph outlines on a white bitmap and returns the encoded image
 * bytes. The text is first measured on a throwaway 1×1 bitmap at the requested dpi, that measured
 * size becomes the real canvas, and the glyphs are then added to a GraphicsPath in pixels and
 * filled. The bytes come from saving the bitmap to a memory stream in the chosen format; the
 * result is null when the text is empty or the format is not recognised.
 */
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace EvteNix
{
    static class ImageMaker
    {
        public static byte[] ToImageBytes(string fontName, string text,
                                          float fontSize,
                                          float dpi = 96.0f,
                                          string imageType = "png")
        {
            if (string.IsNullOrEmpty(text)) return null;

            using (var font = new Font(fontName, fontSize))
            {
                // GDI+ substitutes another family when the requested font is missing, so a name
                // mismatch signals substitution; the text is then replaced by a message, which is
                // drawn in the substituted font instead.
                if (!string.Equals(font.Name, fontName, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    text = "Font '" + fontName + "' not found";
                }

                SizeF size;
                using (var bitmap = new Bitmap(1, 1, PixelFormat.Format32bppRgb))
                {
                    bitmap.SetResolution(dpi, dpi);
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                        size = graphics.MeasureString(text, font);
                    }
                }
                // The measured float size is truncated, so a measurement of 57.8 by 18.4 gives a
                // canvas of 57 by 18 pixels.
                using (var bitmap = new Bitmap((int)size.Width,
                                               (int)size.Height,
                                               PixelFormat.Format32bppRgb))
                {
                    bitmap.SetResolution(dpi, dpi);

                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                        graphics.Clear(Color.White);

                        // Convert SizeInPoints to Pixels
                        float emSize = (font.SizeInPoints / 72.0f) * graphics.DpiX;

                        // AddString gets the size in pixels: 12 points at 96 dpi gives 12 / 72 ×
                        // 96 = 16, and at 300 dpi gives 50.
                        using (var gp = new GraphicsPath())
                        {
                            // The style is always Regular, so a bold or italic font argument does
                            // not show in the path, which starts at the top-left corner.
                            gp.AddString(text,
                                         font.FontFamily,
                                         (int)FontStyle.Regular,
                                         emSize,
                                         new Point(0, 0),
                                         StringFormat.GenericTypographic);

                            graphics.FillPath(Brushes.Black, gp);
                        }

                        // Convert the bitmap to image bytes

                        using (MemoryStream ms = new MemoryStream())
                        {
                            ImageFormat format = null;
                            // Matching is case-insensitive, so "PNG" and "Jpg" both work; a null
                            // imageType throws here, after the text has already been drawn.
                            switch (imageType.ToLower())
                            {
                                case "png":
                                    format = ImageFormat.Png;
                                    break;
                                case "jpg":
                                case "jpeg":
                                    format = ImageFormat.Jpeg;
                                    break;
                                case "gif":
                                    format = ImageFormat.Gif;
                                    break;
                                case "bmp":
                                    format = ImageFormat.Bmp;
                                    break;
                            }
                            // not supported format
                            if (format == null) return null;
                            bitmap.Save(ms, format);
                            return ms.ToArray();
                        }
                    }
                }
            }
        }
    }
}
