using System.ComponentModel;
using System.Windows.Forms;

namespace SmartReaderServerHelper.Forms
{
    partial class AboutSrsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label SrsVersionLabel;
        private System.Windows.Forms.Label SrshVersionLabel;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutSrsForm));
            TitleLabel = new Label();
            OkButton = new Button();
            SrsVersionLabel = new Label();
            SrshVersionLabel = new Label();
            SuspendLayout();
            // 
            // TitleLabel
            // 
            TitleLabel.AutoSize = true;
            TitleLabel.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
            TitleLabel.Location = new Point(12, 12);
            TitleLabel.Margin = new Padding(3);
            TitleLabel.Name = "TitleLabel";
            TitleLabel.Size = new Size(153, 20);
            TitleLabel.TabIndex = 1;
            TitleLabel.Text = "Smart Reader Server";
            // 
            // OkButton
            // 
            OkButton.Location = new Point(392, 90);
            OkButton.Name = "OkButton";
            OkButton.Size = new Size(96, 25);
            OkButton.TabIndex = 0;
            OkButton.Text = "OK";
            OkButton.UseVisualStyleBackColor = true;
            OkButton.Click += OkButton_OnClicked;
            // 
            // SrsVersionLabel
            // 
            SrsVersionLabel.AutoSize = true;
            SrsVersionLabel.Location = new Point(12, 38);
            SrsVersionLabel.Margin = new Padding(3);
            SrsVersionLabel.Name = "SrsVersionLabel";
            SrsVersionLabel.Size = new Size(0, 15);
            SrsVersionLabel.TabIndex = 2;
            // 
            // SrshVersionLabel
            // 
            SrshVersionLabel.AutoSize = true;
            SrshVersionLabel.Location = new Point(12, 59);
            SrshVersionLabel.Margin = new Padding(3);
            SrshVersionLabel.Name = "SrshVersionLabel";
            SrshVersionLabel.Size = new Size(0, 15);
            SrshVersionLabel.TabIndex = 3;
            // 
            // AboutSrsForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(500, 127);
            Controls.Add(SrshVersionLabel);
            Controls.Add(SrsVersionLabel);
            Controls.Add(OkButton);
            Controls.Add(TitleLabel);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "AboutSrsForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "O aplikaci lorvaLix Smart Reader Server";
            Load += AboutSrsForm_OnLoad;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label TitleLabel;
        private Button OkButton;
    }
}
