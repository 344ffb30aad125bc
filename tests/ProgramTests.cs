/*
 * Drives frmMain through its named controls and checks the encoded text, whether a barcode is
 * painted, the chosen font and the printed page. Open must run first so that load and paint
 * handlers have run. Find and the reflection read of m_font rely on control and field names
 * staying as they are. Every test disposes its form.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CSharp2008;
using Xunit;

// The forms share one display, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UpcEan.Tests
{
    /// <summary>
    /// Drives frmMain as Program starts it: shown, then its controls set by name.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// Showing the form and pumping messages once lets its startup handlers run before any
        /// control is set.
        /// </summary>
        static frmMain Open()
        {
            var form = new frmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // The search is recursive through child controls; a missing name throws at the [0]
            // index instead of returning null.
            return (T)form.Controls.Find(name, true)[0];
        }

        static Font DisplayFont(frmMain form)
        {
            // m_font is private, so it is read by reflection; renaming the field makes these tests
            // throw.
            return (Font)typeof(frmMain).GetField("m_font", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // True when something black is drawn below the group box, where Form1_Paint puts the barcode.
        static bool BarcodeDrawn(Form form)
        {
            using (var bitmap = new Bitmap(form.Width, form.Height))
            {
                form.DrawToBitmap(bitmap, new Rectangle(0, 0, form.Width, form.Height));
                for (int y = 145; y < bitmap.Height; y++)
                    for (int x = 0; x < bitmap.Width; x++)
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.25f) return true;
            }
            return false;
        }

        [Theory]
        [InlineData("optUPCA", "03600029145", "q{{{|aDGAAA{|{29145#|{{{s")]
        [InlineData("optEAN13", "978030640615", "z{{{|HYQDQG{|{406157|")]
        [InlineData("optUPCE", "0425261", "q{{{|UCVSGB{~{{{u")]
        [InlineData("optEAN8", "5512345", "|FFBC{|{3457|")]
        [InlineData("optUPCA", " 03600029145 ", "q{{{|aDGAAA{|{29145#|{{{s")]
        [InlineData("optEAN13", " 978030640615 ", "z{{{|HYQDQG{|{406157|")]
        [InlineData("optUPCE", " 0425261 ", "q{{{|UCVSGB{~{{{u")]
        [InlineData("optEAN8", " 5512345 ", "|FFBC{|{3457|")]
        [InlineData("optUPCA", "0360002914A", "")]
        public void TypedDigitsAreEncodedAndDrawn(string symbology, string digits, string encoded)
        {
            using (var form = Open())
            {
                // The radio is checked before the text is set, so the text change alone must
                // trigger encoding. The last row, a non-digit, must leave both the encoded box and
                // the drawing empty.
                Find<RadioButton>(form, symbology).Checked = true;
                Find<TextBox>(form, "txtInput").Text = digits;
                Application.DoEvents();

                Assert.Equal(encoded, Find<TextBox>(form, "txtEncodedText").Text);
                Assert.Equal(encoded != "", BarcodeDrawn(form));
            }
        }

        [Fact]
        public void SwitchingSymbologyReencodesTheTypedDigits()
        {
            using (var form = Open())
            {
                // The text is set first here, so only the symbology change can produce the
                // encoding.
                Find<TextBox>(form, "txtInput").Text = "978030640615";
                Find<RadioButton>(form, "optEAN13").Checked = true;

                Assert.Equal("z{{{|HYQDQG{|{406157|", Find<TextBox>(form, "txtEncodedText").Text);
            }
        }

        [Fact]
        public void FontHeightAndPointSizePickTheFont()
        {
            using (var form = Open())
            {
                Find<ComboBox>(form, "cboFontHeight").SelectedItem = "5";
                Find<ComboBox>(form, "cboPointSize").Text = "36";

                Assert.Equal("BCW_UPCEAN_5", Find<TextBox>(form, "txtFontUsed").Text);
                // OriginalFontName keeps the requested family name even when a substitute font is
                // used for drawing.
                Assert.Equal("BCW_UPCEAN_5", DisplayFont(form).OriginalFontName);
                Assert.Equal(36f, DisplayFont(form).SizeInPoints);
            }
        }

        /// <summary>
        /// PreviewPrintController renders each page to an image instead of a printer, and the first
        /// page is saved as PNG so that two pages can be compared byte for byte.
        /// </summary>
        static byte[] PrintedPage(PrintDocument document)
        {
            var controller = new PreviewPrintController();
            document.PrintController = controller;
            document.Print();
            using (var stream = new MemoryStream())
            {
                controller.GetPreviewPageInfo()[0].Image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Builds a reference page with the given text drawn in black at (100, 100) in the given
        /// font.
        /// </summary>
        static byte[] PageWith(string text, Font font)
        {
            var document = new PrintDocument();
            document.PrintPage += (sender, e) => e.Graphics.DrawString(text, font, Brushes.Black, 100f, 100f);
            return PrintedPage(document);
        }

        [Fact]
        public void PrintPreviewPagePrintsTheBarcode()
        {
            using (var form = Open())
            {
                PrintDocument document = null;
                // If the print button shows its preview modally, PerformClick does not return
                // until the preview closes. This timer ticks on the UI message loop, finds the
                // open PrintPreviewDialog, keeps its Document and closes it.
                var timer = new Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    foreach (Form open in Application.OpenForms)
                    {
                        var preview = open as PrintPreviewDialog;
                        if (preview == null) continue;
                        timer.Stop();
                        document = preview.Document;
                        preview.Close();
                        break;
                    }
                };
                timer.Start();
                Find<Button>(form, "btnPrint").PerformClick();

                Assert.NotNull(document);
                byte[] page = PrintedPage(document);
                // The page must equal the reference with that encoded text and differ from an
                // empty-text page, so the form printed exactly that text in its display font.
                Assert.Equal(PageWith("r{{{|bCDEFG{|{78901#|{{{s", DisplayFont(form)), page);
                Assert.NotEqual(PageWith("", DisplayFont(form)), page);
            }
        }
    }
}
