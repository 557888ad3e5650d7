namespace MathSolver
{
    partial class FrmInfo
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
            this.components = new System.ComponentModel.Container();
            this.PnlBackground = new System.Windows.Forms.Panel();
            this.PnlTranslations = new System.Windows.Forms.Panel();
            this.LlbFCTB = new System.Windows.Forms.LinkLabel();
            this.LblMail = new System.Windows.Forms.LinkLabel();
            this.PopInfo = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PopCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.LblDorneNia = new System.Windows.Forms.LinkLabel();
            this.LblComment = new System.Windows.Forms.Label();
            this.LblCopyright = new System.Windows.Forms.Label();
            this.LblVersion = new System.Windows.Forms.Label();
            this.LblApplication = new System.Windows.Forms.Label();
            this.ImgIcon = new System.Windows.Forms.PictureBox();
            this.ImgDorneNia = new System.Windows.Forms.PictureBox();
            this.BtnOK = new System.Windows.Forms.Button();
            this.PnlBackground.SuspendLayout();
            this.PopInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImgIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgDorneNia)).BeginInit();
            this.SuspendLayout();
            // 
            // PnlBackground
            // 
            this.PnlBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlBackground.BackColor = System.Drawing.Color.White;
            this.PnlBackground.Controls.Add(this.PnlTranslations);
            this.PnlBackground.Controls.Add(this.LlbFCTB);
            this.PnlBackground.Controls.Add(this.LblMail);
            this.PnlBackground.Controls.Add(this.LblDorneNia);
            this.PnlBackground.Controls.Add(this.LblComment);
            this.PnlBackground.Controls.Add(this.LblCopyright);
            this.PnlBackground.Controls.Add(this.LblVersion);
            this.PnlBackground.Controls.Add(this.LblApplication);
            this.PnlBackground.Controls.Add(this.ImgIcon);
            this.PnlBackground.Controls.Add(this.ImgDorneNia);
            this.PnlBackground.Location = new System.Drawing.Point(0, 0);
            this.PnlBackground.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PnlBackground.Name = "PnlBackground";
            this.PnlBackground.Size = new System.Drawing.Size(769, 465);
            this.PnlBackground.TabIndex = 1;
            // 
            // PnlTranslations
            // 
            this.PnlTranslations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.PnlTranslations.AutoScroll = true;
            this.PnlTranslations.Location = new System.Drawing.Point(234, 225);
            this.PnlTranslations.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.PnlTranslations.Name = "PnlTranslations";
            this.PnlTranslations.Size = new System.Drawing.Size(530, 234);
            this.PnlTranslations.TabIndex = 9;
            // 
            // LlbFCTB
            // 
            this.LlbFCTB.AutoSize = true;
            this.LlbFCTB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LlbFCTB.Location = new System.Drawing.Point(365, 195);
            this.LlbFCTB.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LlbFCTB.Name = "LlbFCTB";
            this.LlbFCTB.Size = new System.Drawing.Size(86, 18);
            this.LlbFCTB.TabIndex = 6;
            this.LlbFCTB.TabStop = true;
            this.LlbFCTB.Text = "Used FCTB";
            this.LlbFCTB.DoubleClick += new System.EventHandler(this.LlbFCTB_DoubleClick);
            // 
            // LblMail
            // 
            this.LblMail.AutoSize = true;
            this.LblMail.ContextMenuStrip = this.PopInfo;
            this.LblMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LblMail.Location = new System.Drawing.Point(4, 228);
            this.LblMail.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblMail.Name = "LblMail";
            this.LblMail.Size = new System.Drawing.Size(175, 18);
            this.LblMail.TabIndex = 5;
            this.LblMail.TabStop = true;
            this.LblMail.Text = "info@solver-home.example";
            this.LblMail.DoubleClick += new System.EventHandler(this.LblMail_DoubleClick);
            // 
            // PopInfo
            // 
            this.PopInfo.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.PopInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PopCopy});
            this.PopInfo.Name = "PopInfo";
            this.PopInfo.Size = new System.Drawing.Size(113, 28);
            // 
            // PopCopy
            // 
            this.PopCopy.Name = "PopCopy";
            this.PopCopy.Size = new System.Drawing.Size(112, 24);
            this.PopCopy.Text = "Copy";
            this.PopCopy.Click += new System.EventHandler(this.PopCopy_Click);
            // 
            // LblDorneNia
            // 
            this.LblDorneNia.AutoSize = true;
            this.LblDorneNia.ContextMenuStrip = this.PopInfo;
            this.LblDorneNia.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LblDorneNia.Location = new System.Drawing.Point(4, 199);
            this.LblDorneNia.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblDorneNia.Name = "LblDorneNia";
            this.LblDorneNia.Size = new System.Drawing.Size(173, 18);
            this.LblDorneNia.TabIndex = 4;
            this.LblDorneNia.TabStop = true;
            this.LblDorneNia.Text = "www.solver-home.example";
            this.LblDorneNia.DoubleClick += new System.EventHandler(this.LblDorneNia_DoubleClick);
            // 
            // LblComment
            // 
            this.LblComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LblComment.ForeColor = System.Drawing.Color.DimGray;
            this.LblComment.Location = new System.Drawing.Point(245, 114);
            this.LblComment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblComment.Name = "LblComment";
            this.LblComment.Size = new System.Drawing.Size(518, 68);
            this.LblComment.TabIndex = 3;
            this.LblComment.Text = "Alternate MathSolver is member of the DorneNia family. This program is fre" +
    "eware.";
            // 
            // LblCopyright
            // 
            this.LblCopyright.AutoSize = true;
            this.LblCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LblCopyright.Location = new System.Drawing.Point(245, 90);
            this.LblCopyright.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblCopyright.Name = "LblCopyright";
            this.LblCopyright.Size = new System.Drawing.Size(243, 18);
            this.LblCopyright.TabIndex = 2;
            this.LblCopyright.Text = "Copyright 2024 by Sample Developers";
            // 
            // LblVersion
            // 
            this.LblVersion.AutoSize = true;
            this.LblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.LblVersion.Location = new System.Drawing.Point(245, 61);
            this.LblVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblVersion.Name = "LblVersion";
            this.LblVersion.Size = new System.Drawing.Size(77, 18);
            this.LblVersion.TabIndex = 1;
            this.LblVersion.Text = "LblVersion";
            // 
            // LblApplication
            // 
            this.LblApplication.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.LblApplication.Location = new System.Drawing.Point(248, 10);
            this.LblApplication.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblApplication.Name = "LblApplication";
            this.LblApplication.Size = new System.Drawing.Size(505, 40);
            this.LblApplication.TabIndex = 0;
            this.LblApplication.Text = "Alternate MathSolver";
            // 
            // ImgIcon
            // 
            this.ImgIcon.Image = global::MathSolver.Properties.Resources.MathSolver;
            this.ImgIcon.Location = new System.Drawing.Point(8, 10);
            this.ImgIcon.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ImgIcon.Name = "ImgIcon";
            this.ImgIcon.Size = new System.Drawing.Size(40, 40);
            this.ImgIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ImgIcon.TabIndex = 3;
            this.ImgIcon.TabStop = false;
            // 
            // ImgDorneNia
            // 
            this.ImgDorneNia.Image = global::MathSolver.Properties.Resources.DorneNia2k16;
            this.ImgDorneNia.Location = new System.Drawing.Point(8, 61);
            this.ImgDorneNia.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ImgDorneNia.Name = "ImgDorneNia";
            this.ImgDorneNia.Size = new System.Drawing.Size(200, 124);
            this.ImgDorneNia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ImgDorneNia.TabIndex = 2;
            this.ImgDorneNia.TabStop = false;
            // 
            // BtnOK
            // 
            this.BtnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(315, 474);
            this.BtnOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(138, 32);
            this.BtnOK.TabIndex = 0;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = true;
            // 
            // FrmInfo
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(768, 511);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.PnlBackground);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Info";
            this.PnlBackground.ResumeLayout(false);
            this.PnlBackground.PerformLayout();
            this.PopInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImgIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgDorneNia)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PnlBackground;
        private System.Windows.Forms.PictureBox ImgIcon;
        private System.Windows.Forms.PictureBox ImgDorneNia;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Label LblVersion;
        private System.Windows.Forms.Label LblApplication;
        private System.Windows.Forms.Label LblComment;
        private System.Windows.Forms.Label LblCopyright;
        private System.Windows.Forms.LinkLabel LblDorneNia;
        private System.Windows.Forms.LinkLabel LblMail;
        private System.Windows.Forms.LinkLabel LlbFCTB;
        private System.Windows.Forms.ContextMenuStrip PopInfo;
        private System.Windows.Forms.ToolStripMenuItem PopCopy;
        private System.Windows.Forms.Panel PnlTranslations;
    }
}
