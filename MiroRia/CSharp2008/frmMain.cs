/*
 * Shows a live preview of a UPC or EAN barcode string for the text in txtInput, encoded by
 * UPCEANFonts and drawn in a font whose family name comes from the height combo and whose size
 * comes from the point-size combo. Every input, option and combo event calls UpdateDisplayFont to
 * rebuild the shared m_font and the read-only text boxes, then calls Refresh so Paint re-encodes
 * the input, measures it and centres it. The print-preview path encodes the input again at print
 * time and draws it with the same m_font.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace CSharp2008
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Stays false until Load finishes, because the designer's initial Checked and Text
        /// assignments raise change handlers before then. This flag makes UpdateDisplayFont ignore
        /// those early calls.
        /// </summary>
        bool m_formLoaded = false;
        /// <summary>
        /// Shared by Paint, printing and measurement. Only UpdateDisplayFont replaces it, and it
        /// disposes the previous instance only after the new one has been built.
        /// </summary>
        Font m_font;

        #region "Form Events"
        public frmMain()
        {
            InitializeComponent();
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // Setting the text raises SelectedIndexChanged while m_formLoaded is still false, so
            // that handler does nothing. The explicit UpdateDisplayFont call below is what builds
            // the first font.
            cboFontHeight.Text = "3"; // default to font height 3
            m_formLoaded = true;
            UpdateDisplayFont();
        }
        private void Form1_Paint(System.Object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;

            // An empty result means the encoder rejected the input, for example non-digits or an
            // unsupported length, so nothing is drawn.
            string barcodetxt = GetBarcode(txtInput.Text);
            if (String.IsNullOrEmpty(barcodetxt))
            {
                return;
            }

            //inform the graphics engine of our measurement algorithm (character count)
            //and use it to determine the width of the text
            StringFormat sf = null;
            // sf is set inside the call, so DrawString uses the same typographic format the
            // width was measured with.
            Rectangle tRect = Rectangle.Round(MeasureBarcodeDimensions(g, barcodetxt, ref sf));

            //center code horizontally on screen
            int x = (this.ClientSize.Width - tRect.Width) / 2;
            // Fixed top edge below the group box, which ends at 137 pixels (12 + 125). The x above
            // centres the measured width: a client width of 642 and a text width of 300 give x =
            // 171.
            int y = 160;

            g.DrawString(barcodetxt, m_font, Brushes.Black, x, y, sf);
            sf.Dispose();
        }
        private void Form1_Resize(System.Object sender, EventArgs e)
        {
            // Repaints so the barcode is re-centred against the new client width.
            Refresh();
        }
        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintPreviewDialog dlgPrintPreview = new PrintPreviewDialog();
            PrintDocument printDoc = new PrintDocument();
            // The page handler reads txtInput and m_font when the preview renders, not when the
            // button is clicked.
            printDoc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
            dlgPrintPreview.Document = printDoc;
            dlgPrintPreview.ShowDialog(this);
            dlgPrintPreview.Dispose();
            printDoc.Dispose();
        }
        private void printDoc_PrintPage(object sender, PrintPageEventArgs ev)
        {
            // get the bar coded string and use it as the printed string
            ev.Graphics.DrawString(GetBarcode(txtInput.Text), m_font, Brushes.Black, 100f, 100f);
            // The barcode is printed on one page only.
            ev.HasMorePages = false;
        }
        private void cboFontHeight_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDisplayFont();
            Refresh();
        }
        private void cboPointSize_TextChanged(object sender, EventArgs e)
        {
            UpdateDisplayFont();
            Refresh();
        }
        private void txtInput_TextChanged(object sender, EventArgs e)
        {
            UpdateDisplayFont();
            Refresh();
        }
        #endregion
        #region "Methods"
        /// <summary>
        /// Returns the bounds of the whole string as laid out with GenericTypographic. The same
        /// format object is handed back through refStrFormat, so the caller draws with the spacing
        /// that was measured. One character range spanning the whole string yields exactly one
        /// region, and the 5000-unit square is simply a large layout box.
        /// </summary>
        private RectangleF MeasureBarcodeDimensions(Graphics g, string str, ref StringFormat refStrFormat)
        {
            //step 1 - create measurement constructs
            //for our purposes, 1 character range will cover the entire string
            CharacterRange[] cRanges = { new CharacterRange(0, str.Length) };
            refStrFormat = StringFormat.GenericTypographic;
            refStrFormat.SetMeasurableCharacterRanges(cRanges);
            System.Drawing.RectangleF drawingRect = new RectangleF(0, 0, 5000, 5000);

            //step 2 - measure string dimension
            Region[] stringRegions =  g.MeasureCharacterRanges(str, m_font, drawingRect, refStrFormat);
            RectangleF measureRect = stringRegions[0].GetBounds(g);
            stringRegions[0].Dispose();

            return measureRect;
        }

        private void UpdateDisplayFont()
        {
            if (m_formLoaded)
            {
                string fontName = GetFontName();
                try
                {
                    Font oldFont = m_font;
                    // Convert.ToInt32 throws on empty or non-numeric point-size text, such as
                    // while the user clears the combo, and the error is then shown in a message
                    // box. Typing 24 passes through size 2 first.
                    m_font = new Font(fontName, Convert.ToInt32(cboPointSize.Text));
                    // Disposed only after the new font exists, so a failed conversion or
                    // constructor leaves the previous font in use.
                    oldFont?.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message);
                }

                // These boxes are refreshed even when font creation failed.
                txtFontUsed.Text = fontName;
                txtEncodedText.Text = GetBarcode(txtInput.Text);
            }
        }
        private string GetFontName()
        {
            string fontHeight = cboFontHeight.Text;
            // A height of 3 gives the family name BCW_UPCEAN_3.
            return "BCW_UPCEAN_" + fontHeight;
        }

        /// <summary>
        /// Dispatches on whichever option button is checked. Returns an empty string if none is
        /// checked or if the encoder rejects the input.
        /// </summary>
        private string GetBarcode(string input)
        {
            string barcodetxt = "";

            if (optUPCA.Checked)
            {
                barcodetxt = RenlaLia.UPCEANFonts.BCW_UPCA(input);
            }
            else if (optEAN13.Checked)
            {
                barcodetxt = RenlaLia.UPCEANFonts.BCW_EAN13(input);
            }
            else if (optEAN8.Checked)
            {
                barcodetxt = RenlaLia.UPCEANFonts.BCW_EAN8(input);
            }
            else if (optUPCE.Checked)
            {
                barcodetxt = RenlaLia.UPCEANFonts.BCW_UPCE(input);
            }

            return barcodetxt;
        }
        #endregion

        /// <summary>
        /// When the selection moves, both the old and the new option raise CheckedChanged, so one
        /// switch rebuilds and repaints twice.
        /// </summary>
        private void optUPCA_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDisplayFont();
            Refresh();
        }

        private void optEAN13_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDisplayFont();
            Refresh();
        }

        private void optUPCE_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDisplayFont();
            Refresh();
        }

        private void optEAN8_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDisplayFont();
            Refresh();
        }
    }
}
