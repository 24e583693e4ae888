using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    partial class frmMySQLUpdate
    {
        #region Component Fields
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn_Upgrade;
        private System.Windows.Forms.ProgressBar pb_progress;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Label resultLabel;
        private System.Windows.Forms.Button btnCancel;
        private RichTextBox rtb_Progress;
        #endregion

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

        private void InitializeComponent()
        {
            btn_Upgrade = new Button();
            pb_progress = new ProgressBar();
            backgroundWorker = new System.ComponentModel.BackgroundWorker();
            resultLabel = new Label();
            btnCancel = new Button();
            rtb_Progress = new RichTextBox();
            SuspendLayout();
            // 
            // btn_Upgrade
            // 
            btn_Upgrade.Location = new Point(592, 409);
            btn_Upgrade.Margin = new Padding(6);
            btn_Upgrade.Name = "btn_Upgrade";
            btn_Upgrade.Size = new Size(150, 44);
            btn_Upgrade.TabIndex = 0;
            btn_Upgrade.Text = "Upgrade";
            btn_Upgrade.UseVisualStyleBackColor = true;
            btn_Upgrade.Click += btn_Upgrade_Click;
            // 
            // pb_progress
            // 
            pb_progress.Location = new Point(39, 353);
            pb_progress.Margin = new Padding(6);
            pb_progress.Name = "pb_progress";
            pb_progress.Size = new Size(968, 44);
            pb_progress.TabIndex = 1;
            pb_progress.Click += progressBar1_Click;
            // 
            // resultLabel
            // 
            resultLabel.AutoSize = true;
            resultLabel.Location = new Point(51, 428);
            resultLabel.Name = "resultLabel";
            resultLabel.Size = new Size(43, 25);
            resultLabel.TabIndex = 3;
            resultLabel.Text = "0%";
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(854, 409);
            btnCancel.Margin = new Padding(6);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(150, 44);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // rtb_Progress
            // 
            rtb_Progress.Location = new Point(39, 44);
            rtb_Progress.Name = "rtb_Progress";
            rtb_Progress.Size = new Size(968, 274);
            rtb_Progress.TabIndex = 5;
            rtb_Progress.Text = "";
            // 
            // frmMySQLUpdate
            // 
            AutoScaleDimensions = new SizeF(12F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1050, 499);
            Controls.Add(rtb_Progress);
            Controls.Add(btnCancel);
            Controls.Add(resultLabel);
            Controls.Add(pb_progress);
            Controls.Add(btn_Upgrade);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(6);
            Name = "frmMySQLUpdate";
            StartPosition = FormStartPosition.CenterParent;
            Text = "MySQL 5.5 to 8.0 Upgrade";
            ResumeLayout(false);
            PerformLayout();
        }

        private void progressBar1_Click(object sender, EventArgs e)
        {
        }
    }
}
