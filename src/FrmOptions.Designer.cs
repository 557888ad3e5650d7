namespace MathSolver
{
    partial class FrmOptions
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.LblFont = new System.Windows.Forms.Label();
            this.CbbFont = new System.Windows.Forms.ComboBox();
            this.LblFontName = new System.Windows.Forms.Label();
            this.CbbFontName = new System.Windows.Forms.ComboBox();
            this.EdtFontSize = new System.Windows.Forms.TextBox();
            this.LblEditorFont = new System.Windows.Forms.Label();
            this.CbbEditorFontName = new System.Windows.Forms.ComboBox();
            this.EdtEditorFontSize = new System.Windows.Forms.TextBox();
            this.LblDecimalSeparator = new System.Windows.Forms.Label();
            this.EdtDecimalSeparator = new System.Windows.Forms.TextBox();
            this.LblEquivalentText = new System.Windows.Forms.Label();
            this.EdtEquivalentText = new System.Windows.Forms.TextBox();
            this.ChkAddNumbers = new System.Windows.Forms.CheckBox();
            this.ChkAddSpaces = new System.Windows.Forms.CheckBox();
            this.LblSolveByVariable = new System.Windows.Forms.Label();
            this.CbbSolveByVariable = new System.Windows.Forms.ComboBox();
            this.ChkShowButtons = new System.Windows.Forms.CheckBox();
            this.ChkEnableHighlighting = new System.Windows.Forms.CheckBox();
            this.ChkScrollToLast = new System.Windows.Forms.CheckBox();
            this.LblCharset = new System.Windows.Forms.Label();
            this.CbbCharset = new System.Windows.Forms.ComboBox();
            this.LblCSVSeparator = new System.Windows.Forms.Label();
            this.EdtCSVSeparator = new System.Windows.Forms.TextBox();
            this.PnlButtons = new System.Windows.Forms.Panel();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.PnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // LblFont
            // 
            this.LblFont.AutoSize = true;
            this.LblFont.Location = new System.Drawing.Point(12, 15);
            this.LblFont.Name = "LblFont";
            this.LblFont.TabIndex = 0;
            this.LblFont.Text = "Program font";
            // 
            // CbbFont
            // 
            this.CbbFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbbFont.Items.AddRange(new object[] { "Built-in font", "System font", "Font and size below" });
            this.CbbFont.Location = new System.Drawing.Point(250, 12);
            this.CbbFont.Name = "CbbFont";
            this.CbbFont.Size = new System.Drawing.Size(250, 21);
            this.CbbFont.TabIndex = 1;
            // 
            // LblFontName
            // 
            this.LblFontName.AutoSize = true;
            this.LblFontName.Location = new System.Drawing.Point(12, 43);
            this.LblFontName.Name = "LblFontName";
            this.LblFontName.TabIndex = 2;
            this.LblFontName.Text = "Font and size";
            // 
            // CbbFontName
            // 
            this.CbbFontName.Location = new System.Drawing.Point(250, 40);
            this.CbbFontName.Name = "CbbFontName";
            this.CbbFontName.Size = new System.Drawing.Size(170, 21);
            this.CbbFontName.TabIndex = 3;
            // 
            // EdtFontSize
            // 
            this.EdtFontSize.Location = new System.Drawing.Point(430, 40);
            this.EdtFontSize.Name = "EdtFontSize";
            this.EdtFontSize.Size = new System.Drawing.Size(70, 21);
            this.EdtFontSize.TabIndex = 4;
            // 
            // LblEditorFont
            // 
            this.LblEditorFont.AutoSize = true;
            this.LblEditorFont.Location = new System.Drawing.Point(12, 71);
            this.LblEditorFont.Name = "LblEditorFont";
            this.LblEditorFont.TabIndex = 5;
            this.LblEditorFont.Text = "Editor font and size";
            // 
            // CbbEditorFontName
            // 
            this.CbbEditorFontName.Location = new System.Drawing.Point(250, 68);
            this.CbbEditorFontName.Name = "CbbEditorFontName";
            this.CbbEditorFontName.Size = new System.Drawing.Size(170, 21);
            this.CbbEditorFontName.TabIndex = 6;
            // 
            // EdtEditorFontSize
            // 
            this.EdtEditorFontSize.Location = new System.Drawing.Point(430, 68);
            this.EdtEditorFontSize.Name = "EdtEditorFontSize";
            this.EdtEditorFontSize.Size = new System.Drawing.Size(70, 21);
            this.EdtEditorFontSize.TabIndex = 7;
            // 
            // LblDecimalSeparator
            // 
            this.LblDecimalSeparator.AutoSize = true;
            this.LblDecimalSeparator.Location = new System.Drawing.Point(12, 99);
            this.LblDecimalSeparator.Name = "LblDecimalSeparator";
            this.LblDecimalSeparator.TabIndex = 8;
            this.LblDecimalSeparator.Text = "Decimal separator";
            // 
            // EdtDecimalSeparator
            // 
            this.EdtDecimalSeparator.Location = new System.Drawing.Point(250, 96);
            this.EdtDecimalSeparator.Name = "EdtDecimalSeparator";
            this.EdtDecimalSeparator.Size = new System.Drawing.Size(50, 21);
            this.EdtDecimalSeparator.TabIndex = 9;
            // 
            // LblEquivalentText
            // 
            this.LblEquivalentText.AutoSize = true;
            this.LblEquivalentText.Location = new System.Drawing.Point(12, 127);
            this.LblEquivalentText.Name = "LblEquivalentText";
            this.LblEquivalentText.TabIndex = 10;
            this.LblEquivalentText.Text = "Equivalent text";
            // 
            // EdtEquivalentText
            // 
            this.EdtEquivalentText.Location = new System.Drawing.Point(250, 124);
            this.EdtEquivalentText.Name = "EdtEquivalentText";
            this.EdtEquivalentText.Size = new System.Drawing.Size(80, 21);
            this.EdtEquivalentText.TabIndex = 11;
            // 
            // ChkAddNumbers
            // 
            this.ChkAddNumbers.AutoSize = true;
            this.ChkAddNumbers.Location = new System.Drawing.Point(12, 152);
            this.ChkAddNumbers.Name = "ChkAddNumbers";
            this.ChkAddNumbers.TabIndex = 12;
            this.ChkAddNumbers.Text = "Number the steps";
            this.ChkAddNumbers.UseVisualStyleBackColor = true;
            // 
            // ChkAddSpaces
            // 
            this.ChkAddSpaces.AutoSize = true;
            this.ChkAddSpaces.Location = new System.Drawing.Point(250, 152);
            this.ChkAddSpaces.Name = "ChkAddSpaces";
            this.ChkAddSpaces.TabIndex = 13;
            this.ChkAddSpaces.Text = "Spaces around operators";
            this.ChkAddSpaces.UseVisualStyleBackColor = true;
            // 
            // LblSolveByVariable
            // 
            this.LblSolveByVariable.AutoSize = true;
            this.LblSolveByVariable.Location = new System.Drawing.Point(12, 183);
            this.LblSolveByVariable.Name = "LblSolveByVariable";
            this.LblSolveByVariable.TabIndex = 14;
            this.LblSolveByVariable.Text = "Solve by (new windows)";
            // 
            // CbbSolveByVariable
            // 
            this.CbbSolveByVariable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbbSolveByVariable.Items.AddRange(new object[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" });
            this.CbbSolveByVariable.Location = new System.Drawing.Point(250, 180);
            this.CbbSolveByVariable.Name = "CbbSolveByVariable";
            this.CbbSolveByVariable.Size = new System.Drawing.Size(50, 21);
            this.CbbSolveByVariable.TabIndex = 15;
            // 
            // ChkShowButtons
            // 
            this.ChkShowButtons.AutoSize = true;
            this.ChkShowButtons.Location = new System.Drawing.Point(12, 208);
            this.ChkShowButtons.Name = "ChkShowButtons";
            this.ChkShowButtons.TabIndex = 16;
            this.ChkShowButtons.Text = "Show equation buttons";
            this.ChkShowButtons.UseVisualStyleBackColor = true;
            // 
            // ChkEnableHighlighting
            // 
            this.ChkEnableHighlighting.AutoSize = true;
            this.ChkEnableHighlighting.Location = new System.Drawing.Point(250, 208);
            this.ChkEnableHighlighting.Name = "ChkEnableHighlighting";
            this.ChkEnableHighlighting.TabIndex = 17;
            this.ChkEnableHighlighting.Text = "Highlighting editor";
            this.ChkEnableHighlighting.UseVisualStyleBackColor = true;
            // 
            // ChkScrollToLast
            // 
            this.ChkScrollToLast.AutoSize = true;
            this.ChkScrollToLast.Location = new System.Drawing.Point(12, 236);
            this.ChkScrollToLast.Name = "ChkScrollToLast";
            this.ChkScrollToLast.TabIndex = 18;
            this.ChkScrollToLast.Text = "Scroll to the last line";
            this.ChkScrollToLast.UseVisualStyleBackColor = true;
            // 
            // LblCharset
            // 
            this.LblCharset.AutoSize = true;
            this.LblCharset.Location = new System.Drawing.Point(12, 267);
            this.LblCharset.Name = "LblCharset";
            this.LblCharset.TabIndex = 19;
            this.LblCharset.Text = "Charset of files";
            // 
            // CbbCharset
            // 
            this.CbbCharset.Items.AddRange(new object[] { "utf-8", "windows-1252", "iso-8859-1", "utf-16" });
            this.CbbCharset.Location = new System.Drawing.Point(250, 264);
            this.CbbCharset.Name = "CbbCharset";
            this.CbbCharset.Size = new System.Drawing.Size(150, 21);
            this.CbbCharset.TabIndex = 20;
            // 
            // LblCSVSeparator
            // 
            this.LblCSVSeparator.AutoSize = true;
            this.LblCSVSeparator.Location = new System.Drawing.Point(12, 295);
            this.LblCSVSeparator.Name = "LblCSVSeparator";
            this.LblCSVSeparator.TabIndex = 21;
            this.LblCSVSeparator.Text = "Separator of graph values";
            // 
            // EdtCSVSeparator
            // 
            this.EdtCSVSeparator.Location = new System.Drawing.Point(250, 292);
            this.EdtCSVSeparator.Name = "EdtCSVSeparator";
            this.EdtCSVSeparator.Size = new System.Drawing.Size(50, 21);
            this.EdtCSVSeparator.TabIndex = 22;
            // 
            // PnlButtons
            // 
            this.PnlButtons.Controls.Add(this.BtnOK);
            this.PnlButtons.Controls.Add(this.BtnCancel);
            this.PnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PnlButtons.Location = new System.Drawing.Point(0, 328);
            this.PnlButtons.Name = "PnlButtons";
            this.PnlButtons.Size = new System.Drawing.Size(514, 42);
            this.PnlButtons.TabIndex = 23;
            // 
            // BtnOK
            // 
            this.BtnOK.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(141, 8);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(110, 26);
            this.BtnOK.TabIndex = 0;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = true;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(263, 8);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(110, 26);
            this.BtnCancel.TabIndex = 1;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmOptions
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(514, 370);
            this.Controls.Add(this.LblFont);
            this.Controls.Add(this.CbbFont);
            this.Controls.Add(this.LblFontName);
            this.Controls.Add(this.CbbFontName);
            this.Controls.Add(this.EdtFontSize);
            this.Controls.Add(this.LblEditorFont);
            this.Controls.Add(this.CbbEditorFontName);
            this.Controls.Add(this.EdtEditorFontSize);
            this.Controls.Add(this.LblDecimalSeparator);
            this.Controls.Add(this.EdtDecimalSeparator);
            this.Controls.Add(this.LblEquivalentText);
            this.Controls.Add(this.EdtEquivalentText);
            this.Controls.Add(this.ChkAddNumbers);
            this.Controls.Add(this.ChkAddSpaces);
            this.Controls.Add(this.LblSolveByVariable);
            this.Controls.Add(this.CbbSolveByVariable);
            this.Controls.Add(this.ChkShowButtons);
            this.Controls.Add(this.ChkEnableHighlighting);
            this.Controls.Add(this.ChkScrollToLast);
            this.Controls.Add(this.LblCharset);
            this.Controls.Add(this.CbbCharset);
            this.Controls.Add(this.LblCSVSeparator);
            this.Controls.Add(this.EdtCSVSeparator);
            this.Controls.Add(this.PnlButtons);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.PnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LblFont;
        private System.Windows.Forms.ComboBox CbbFont;
        private System.Windows.Forms.Label LblFontName;
        private System.Windows.Forms.ComboBox CbbFontName;
        private System.Windows.Forms.TextBox EdtFontSize;
        private System.Windows.Forms.Label LblEditorFont;
        private System.Windows.Forms.ComboBox CbbEditorFontName;
        private System.Windows.Forms.TextBox EdtEditorFontSize;
        private System.Windows.Forms.Label LblDecimalSeparator;
        private System.Windows.Forms.TextBox EdtDecimalSeparator;
        private System.Windows.Forms.Label LblEquivalentText;
        private System.Windows.Forms.TextBox EdtEquivalentText;
        private System.Windows.Forms.CheckBox ChkAddNumbers;
        private System.Windows.Forms.CheckBox ChkAddSpaces;
        private System.Windows.Forms.Label LblSolveByVariable;
        private System.Windows.Forms.ComboBox CbbSolveByVariable;
        private System.Windows.Forms.CheckBox ChkShowButtons;
        private System.Windows.Forms.CheckBox ChkEnableHighlighting;
        private System.Windows.Forms.CheckBox ChkScrollToLast;
        private System.Windows.Forms.Label LblCharset;
        private System.Windows.Forms.ComboBox CbbCharset;
        private System.Windows.Forms.Label LblCSVSeparator;
        private System.Windows.Forms.TextBox EdtCSVSeparator;
        private System.Windows.Forms.Panel PnlButtons;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
    }
}
