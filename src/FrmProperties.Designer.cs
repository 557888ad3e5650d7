namespace MathSolver
{
    partial class FrmProperties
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
            this.PnlFile = new System.Windows.Forms.Panel();
            this.LblFileName = new System.Windows.Forms.Label();
            this.EdtFileName = new System.Windows.Forms.TextBox();
            this.LblFolder = new System.Windows.Forms.Label();
            this.EdtFolder = new System.Windows.Forms.TextBox();
            this.LblSize = new System.Windows.Forms.Label();
            this.EdtSize = new System.Windows.Forms.TextBox();
            this.LblCreated = new System.Windows.Forms.Label();
            this.EdtCreated = new System.Windows.Forms.TextBox();
            this.LblChanged = new System.Windows.Forms.Label();
            this.EdtChanged = new System.Windows.Forms.TextBox();
            this.LblNoFile = new System.Windows.Forms.Label();
            this.BtnOK = new System.Windows.Forms.Button();
            this.PnlFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // PnlFile
            // 
            this.PnlFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlFile.Controls.Add(this.LblFileName);
            this.PnlFile.Controls.Add(this.EdtFileName);
            this.PnlFile.Controls.Add(this.LblFolder);
            this.PnlFile.Controls.Add(this.EdtFolder);
            this.PnlFile.Controls.Add(this.LblSize);
            this.PnlFile.Controls.Add(this.EdtSize);
            this.PnlFile.Controls.Add(this.LblCreated);
            this.PnlFile.Controls.Add(this.EdtCreated);
            this.PnlFile.Controls.Add(this.LblChanged);
            this.PnlFile.Controls.Add(this.EdtChanged);
            this.PnlFile.Location = new System.Drawing.Point(12, 12);
            this.PnlFile.Name = "PnlFile";
            this.PnlFile.Size = new System.Drawing.Size(396, 150);
            this.PnlFile.TabIndex = 1;
            // 
            // LblFileName
            // 
            this.LblFileName.AutoSize = true;
            this.LblFileName.Location = new System.Drawing.Point(0, 6);
            this.LblFileName.Name = "LblFileName";
            this.LblFileName.TabIndex = 0;
            this.LblFileName.Text = "File name";
            // 
            // EdtFileName
            // 
            this.EdtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EdtFileName.Location = new System.Drawing.Point(110, 3);
            this.EdtFileName.Name = "EdtFileName";
            this.EdtFileName.ReadOnly = true;
            this.EdtFileName.Size = new System.Drawing.Size(286, 21);
            this.EdtFileName.TabIndex = 1;
            // 
            // LblFolder
            // 
            this.LblFolder.AutoSize = true;
            this.LblFolder.Location = new System.Drawing.Point(0, 36);
            this.LblFolder.Name = "LblFolder";
            this.LblFolder.TabIndex = 2;
            this.LblFolder.Text = "Folder";
            // 
            // EdtFolder
            // 
            this.EdtFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EdtFolder.Location = new System.Drawing.Point(110, 33);
            this.EdtFolder.Name = "EdtFolder";
            this.EdtFolder.ReadOnly = true;
            this.EdtFolder.Size = new System.Drawing.Size(286, 21);
            this.EdtFolder.TabIndex = 3;
            // 
            // LblSize
            // 
            this.LblSize.AutoSize = true;
            this.LblSize.Location = new System.Drawing.Point(0, 66);
            this.LblSize.Name = "LblSize";
            this.LblSize.TabIndex = 4;
            this.LblSize.Text = "Size";
            // 
            // EdtSize
            // 
            this.EdtSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EdtSize.Location = new System.Drawing.Point(110, 63);
            this.EdtSize.Name = "EdtSize";
            this.EdtSize.ReadOnly = true;
            this.EdtSize.Size = new System.Drawing.Size(286, 21);
            this.EdtSize.TabIndex = 5;
            // 
            // LblCreated
            // 
            this.LblCreated.AutoSize = true;
            this.LblCreated.Location = new System.Drawing.Point(0, 96);
            this.LblCreated.Name = "LblCreated";
            this.LblCreated.TabIndex = 6;
            this.LblCreated.Text = "Created";
            // 
            // EdtCreated
            // 
            this.EdtCreated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EdtCreated.Location = new System.Drawing.Point(110, 93);
            this.EdtCreated.Name = "EdtCreated";
            this.EdtCreated.ReadOnly = true;
            this.EdtCreated.Size = new System.Drawing.Size(286, 21);
            this.EdtCreated.TabIndex = 7;
            // 
            // LblChanged
            // 
            this.LblChanged.AutoSize = true;
            this.LblChanged.Location = new System.Drawing.Point(0, 126);
            this.LblChanged.Name = "LblChanged";
            this.LblChanged.TabIndex = 8;
            this.LblChanged.Text = "Changed";
            // 
            // EdtChanged
            // 
            this.EdtChanged.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EdtChanged.Location = new System.Drawing.Point(110, 123);
            this.EdtChanged.Name = "EdtChanged";
            this.EdtChanged.ReadOnly = true;
            this.EdtChanged.Size = new System.Drawing.Size(286, 21);
            this.EdtChanged.TabIndex = 9;
            // 
            // LblNoFile
            // 
            this.LblNoFile.Location = new System.Drawing.Point(12, 15);
            this.LblNoFile.Name = "LblNoFile";
            this.LblNoFile.Size = new System.Drawing.Size(396, 40);
            this.LblNoFile.TabIndex = 2;
            this.LblNoFile.Text = "The equation has not been saved to a file yet.";
            // 
            // BtnOK
            // 
            this.BtnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(155, 172);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(110, 26);
            this.BtnOK.TabIndex = 0;
            this.BtnOK.Text = "OK";
            this.BtnOK.UseVisualStyleBackColor = true;
            // 
            // FrmProperties
            // 
            this.AcceptButton = this.BtnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(420, 208);
            this.Controls.Add(this.PnlFile);
            this.Controls.Add(this.LblNoFile);
            this.Controls.Add(this.BtnOK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Properties";
            this.PnlFile.ResumeLayout(false);
            this.PnlFile.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PnlFile;
        private System.Windows.Forms.Label LblFileName;
        private System.Windows.Forms.TextBox EdtFileName;
        private System.Windows.Forms.Label LblFolder;
        private System.Windows.Forms.TextBox EdtFolder;
        private System.Windows.Forms.Label LblSize;
        private System.Windows.Forms.TextBox EdtSize;
        private System.Windows.Forms.Label LblCreated;
        private System.Windows.Forms.TextBox EdtCreated;
        private System.Windows.Forms.Label LblChanged;
        private System.Windows.Forms.TextBox EdtChanged;
        private System.Windows.Forms.Label LblNoFile;
        private System.Windows.Forms.Button BtnOK;
    }
}
