namespace HasFileChanged
{
    partial class Form1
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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.txtManifest = new System.Windows.Forms.TextBox();
            this.btnBuild = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOpen = new System.Windows.Forms.Button();
            this.rtfCode = new System.Windows.Forms.RichTextBox();
            this.rtfMeaningfulCode = new System.Windows.Forms.RichTextBox();
            this.btnDoDirectory = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtManifest
            // 
            this.txtManifest.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtManifest.Location = new System.Drawing.Point(12, 407);
            this.txtManifest.Multiline = true;
            this.txtManifest.Name = "txtManifest";
            this.txtManifest.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtManifest.Size = new System.Drawing.Size(998, 176);
            this.txtManifest.TabIndex = 1;
            this.txtManifest.WordWrap = false;
            // 
            // btnBuild
            // 
            this.btnBuild.Location = new System.Drawing.Point(475, 12);
            this.btnBuild.Name = "btnBuild";
            this.btnBuild.Size = new System.Drawing.Size(75, 23);
            this.btnBuild.TabIndex = 2;
            this.btnBuild.Text = "Build";
            this.btnBuild.UseVisualStyleBackColor = true;
            this.btnBuild.Click += new System.EventHandler(this.btnBuild_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(472, 51);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(54, 13);
            this.lblVersion.TabIndex = 3;
            this.lblVersion.Text = "Version: 0";
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(475, 131);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 5;
            this.btnOpen.Text = "Open";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // rtfCode
            // 
            this.rtfCode.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtfCode.Location = new System.Drawing.Point(12, 12);
            this.rtfCode.Name = "rtfCode";
            this.rtfCode.Size = new System.Drawing.Size(454, 389);
            this.rtfCode.TabIndex = 6;
            this.rtfCode.Text = resources.GetString("rtfCode.Text");
            this.rtfCode.WordWrap = false;
            this.rtfCode.TextChanged += new System.EventHandler(this.rtfCode_TextChanged);
            // 
            // rtfMeaningfulCode
            // 
            this.rtfMeaningfulCode.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtfMeaningfulCode.Location = new System.Drawing.Point(556, 12);
            this.rtfMeaningfulCode.Name = "rtfMeaningfulCode";
            this.rtfMeaningfulCode.ReadOnly = true;
            this.rtfMeaningfulCode.Size = new System.Drawing.Size(454, 389);
            this.rtfMeaningfulCode.TabIndex = 7;
            this.rtfMeaningfulCode.Text = "";
            this.rtfMeaningfulCode.WordWrap = false;
            // 
            // btnDoDirectory
            // 
            this.btnDoDirectory.Location = new System.Drawing.Point(475, 187);
            this.btnDoDirectory.Name = "btnDoDirectory";
            this.btnDoDirectory.Size = new System.Drawing.Size(75, 23);
            this.btnDoDirectory.TabIndex = 8;
            this.btnDoDirectory.Text = "Do Directory";
            this.btnDoDirectory.UseVisualStyleBackColor = true;
            this.btnDoDirectory.Click += new System.EventHandler(this.btnDoDirectory_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1022, 595);
            this.Controls.Add(this.btnDoDirectory);
            this.Controls.Add(this.rtfMeaningfulCode);
            this.Controls.Add(this.rtfCode);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnBuild);
            this.Controls.Add(this.txtManifest);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox txtManifest;
        private System.Windows.Forms.Button btnBuild;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.RichTextBox rtfCode;
        private System.Windows.Forms.RichTextBox rtfMeaningfulCode;
        private System.Windows.Forms.Button btnDoDirectory;
    }
}
