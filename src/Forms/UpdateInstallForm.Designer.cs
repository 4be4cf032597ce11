using System.ComponentModel;
using System.Windows.Forms;

namespace SmartReaderServerHelper.Forms;

partial class UpdateInstallForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private Label TitleLabel;
    private Button OkButton;
    private ProgressBar ProgressBar;
    private Label StatusLabel;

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
        ComponentResourceManager resources = new(typeof(UpdateInstallForm));
        ProgressBar = new ProgressBar();
        StatusLabel = new Label();
        TitleLabel = new Label();
        OkButton = new Button();
        SuspendLayout();
        // 
        // ProgressBar
        // 
        ProgressBar.Location = new Point(12, 39);
        ProgressBar.Name = "ProgressBar";
        ProgressBar.Size = new Size(476, 23);
        ProgressBar.TabIndex = 2;
        // 
        // StatusLabel
        // 
        StatusLabel.AutoSize = true;
        StatusLabel.Location = new Point(12, 68);
        StatusLabel.Margin = new Padding(3);
        StatusLabel.Name = "StatusLabel";
        StatusLabel.Size = new Size(0, 15);
        StatusLabel.TabIndex = 3;
        // 
        // TitleLabel
        // 
        TitleLabel.AutoSize = true;
        TitleLabel.Font = new Font("Segoe UI", 11F, FontStyle.Bold);
        TitleLabel.Location = new Point(12, 12);
        TitleLabel.Margin = new Padding(3);
        TitleLabel.Name = "TitleLabel";
        TitleLabel.Size = new Size(449, 20);
        TitleLabel.TabIndex = 1;
        TitleLabel.Text = "Instaluje se aktualizace aplikace lorvaLix Smart Reader Server...";
        // 
        // OkButton
        // 
        OkButton.Enabled = false;
        OkButton.Location = new Point(392, 90);
        OkButton.Name = "OkButton";
        OkButton.Size = new Size(96, 25);
        OkButton.TabIndex = 0;
        OkButton.Text = "OK";
        OkButton.UseVisualStyleBackColor = true;
        OkButton.Click += OkButton_OnClicked;
        // 
        // UpdateInstallForm
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(500, 127);
        Controls.Add(OkButton);
        Controls.Add(TitleLabel);
        Controls.Add(StatusLabel);
        Controls.Add(ProgressBar);
        Icon = (Icon)resources.GetObject("$this.Icon");
        Name = "UpdateInstallForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Pomocník aplikace Smart Reader Server: Instalace aktualizace";
        Load += UpdateForm_OnLoad;
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
