namespace CSharp2008
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.optEAN13 = new System.Windows.Forms.RadioButton();
            this.optEAN8 = new System.Windows.Forms.RadioButton();
            this.optUPCE = new System.Windows.Forms.RadioButton();
            this.optUPCA = new System.Windows.Forms.RadioButton();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.txtFontUsed = new System.Windows.Forms.TextBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.txtEncodedText = new System.Windows.Forms.TextBox();
            this.cboPointSize = new System.Windows.Forms.ComboBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.cboFontHeight = new System.Windows.Forms.ComboBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GroupBox1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.GroupBox1.Controls.Add(this.optEAN13);
            this.GroupBox1.Controls.Add(this.optEAN8);
            this.GroupBox1.Controls.Add(this.optUPCE);
            this.GroupBox1.Controls.Add(this.optUPCA);
            this.GroupBox1.Controls.Add(this.txtInput);
            this.GroupBox1.Controls.Add(this.txtFontUsed);
            this.GroupBox1.Controls.Add(this.btnPrint);
            this.GroupBox1.Controls.Add(this.Label6);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Controls.Add(this.Label5);
            this.GroupBox1.Controls.Add(this.txtEncodedText);
            this.GroupBox1.Controls.Add(this.cboPointSize);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.cboFontHeight);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Location = new System.Drawing.Point(12, 12);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(617, 125);
            this.GroupBox1.TabIndex = 23;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Barcode Properties";
            // 
            // optEAN13
            // 
            this.optEAN13.AutoSize = true;
            this.optEAN13.Location = new System.Drawing.Point(317, 42);
            this.optEAN13.Name = "optEAN13";
            this.optEAN13.Size = new System.Drawing.Size(62, 17);
            this.optEAN13.TabIndex = 23;
            this.optEAN13.TabStop = true;
            this.optEAN13.Text = "EAN-13";
            this.optEAN13.UseVisualStyleBackColor = true;
            this.optEAN13.CheckedChanged += new System.EventHandler(this.optEAN13_CheckedChanged);
            // 
            // optEAN8
            // 
            this.optEAN8.AutoSize = true;
            this.optEAN8.Location = new System.Drawing.Point(317, 88);
            this.optEAN8.Name = "optEAN8";
            this.optEAN8.Size = new System.Drawing.Size(56, 17);
            this.optEAN8.TabIndex = 25;
            this.optEAN8.TabStop = true;
            this.optEAN8.Text = "EAN-8";
            this.optEAN8.UseVisualStyleBackColor = true;
            this.optEAN8.CheckedChanged += new System.EventHandler(this.optEAN8_CheckedChanged);
            // 
            // optUPCE
            // 
            this.optUPCE.AutoSize = true;
            this.optUPCE.Location = new System.Drawing.Point(317, 65);
            this.optUPCE.Name = "optUPCE";
            this.optUPCE.Size = new System.Drawing.Size(57, 17);
            this.optUPCE.TabIndex = 24;
            this.optUPCE.TabStop = true;
            this.optUPCE.Text = "UPC-E";
            this.optUPCE.UseVisualStyleBackColor = true;
            this.optUPCE.CheckedChanged += new System.EventHandler(this.optUPCE_CheckedChanged);
            // 
            // optUPCA
            // 
            this.optUPCA.AutoSize = true;
            this.optUPCA.Checked = true;
            this.optUPCA.Location = new System.Drawing.Point(317, 20);
            this.optUPCA.Name = "optUPCA";
            this.optUPCA.Size = new System.Drawing.Size(57, 17);
            this.optUPCA.TabIndex = 22;
            this.optUPCA.TabStop = true;
            this.optUPCA.Text = "UPC-A";
            this.optUPCA.UseVisualStyleBackColor = true;
            this.optUPCA.CheckedChanged += new System.EventHandler(this.optUPCA_CheckedChanged);
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(116, 19);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(178, 20);
            this.txtInput.TabIndex = 1;
            this.txtInput.Text = "123456789012";
            this.txtInput.TextChanged += new System.EventHandler(this.txtInput_TextChanged);
            // 
            // txtFontUsed
            // 
            this.txtFontUsed.Location = new System.Drawing.Point(116, 64);
            this.txtFontUsed.Name = "txtFontUsed";
            this.txtFontUsed.ReadOnly = true;
            this.txtFontUsed.Size = new System.Drawing.Size(178, 20);
            this.txtFontUsed.TabIndex = 3;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(492, 92);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(109, 23);
            this.btnPrint.TabIndex = 10;
            this.btnPrint.Text = "Print Preview...";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(446, 44);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(75, 13);
            this.Label6.TabIndex = 21;
            this.Label6.Text = "Font point size";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(9, 22);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(98, 13);
            this.Label1.TabIndex = 9;
            this.Label1.Text = "Barcode to encode";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(446, 22);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(60, 13);
            this.Label5.TabIndex = 20;
            this.Label5.Text = "Font height";
            // 
            // txtEncodedText
            // 
            this.txtEncodedText.Location = new System.Drawing.Point(116, 41);
            this.txtEncodedText.Name = "txtEncodedText";
            this.txtEncodedText.ReadOnly = true;
            this.txtEncodedText.Size = new System.Drawing.Size(178, 20);
            this.txtEncodedText.TabIndex = 2;
            // 
            // cboPointSize
            // 
            this.cboPointSize.FormattingEnabled = true;
            this.cboPointSize.Items.AddRange(new object[] {
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "30",
            "32",
            "34",
            "36",
            "38",
            "40",
            "42",
            "44",
            "46",
            "48",
            "72",
            "96"});
            this.cboPointSize.Location = new System.Drawing.Point(547, 41);
            this.cboPointSize.MaxLength = 3;
            this.cboPointSize.Name = "cboPointSize";
            this.cboPointSize.Size = new System.Drawing.Size(54, 21);
            this.cboPointSize.TabIndex = 9;
            this.cboPointSize.Text = "24";
            this.cboPointSize.TextChanged += new System.EventHandler(this.cboPointSize_TextChanged);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(9, 44);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(70, 13);
            this.Label2.TabIndex = 11;
            this.Label2.Text = "Encoded text";
            // 
            // cboFontHeight
            // 
            this.cboFontHeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFontHeight.FormattingEnabled = true;
            this.cboFontHeight.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.cboFontHeight.Location = new System.Drawing.Point(547, 19);
            this.cboFontHeight.Name = "cboFontHeight";
            this.cboFontHeight.Size = new System.Drawing.Size(54, 21);
            this.cboFontHeight.TabIndex = 8;
            this.cboFontHeight.SelectedIndexChanged += new System.EventHandler(this.cboFontHeight_SelectedIndexChanged);
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(9, 67);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(54, 13);
            this.Label3.TabIndex = 12;
            this.Label3.Text = "Font used";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 320);
            this.Controls.Add(this.GroupBox1);
            this.DoubleBuffered = true;
            this.Name = "frmMain";
            this.Text = "RenlaLia UPC EAN Fonts Example";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.TextBox txtInput;
        internal System.Windows.Forms.TextBox txtFontUsed;
        internal System.Windows.Forms.Button btnPrint;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox txtEncodedText;
        internal System.Windows.Forms.ComboBox cboPointSize;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.ComboBox cboFontHeight;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.RadioButton optEAN13;
        internal System.Windows.Forms.RadioButton optEAN8;
        internal System.Windows.Forms.RadioButton optUPCE;
        internal System.Windows.Forms.RadioButton optUPCA;
    }
}
