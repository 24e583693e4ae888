namespace MySql8Update
{
	partial class MigrateMySqlToV8
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.pb_Progress = new System.Windows.Forms.ProgressBar();
			this.rtb_Progress = new System.Windows.Forms.RichTextBox();
			this.btn_StartMigration = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.tb_BackUpPath = new System.Windows.Forms.TextBox();
			this.btn_Browse = new System.Windows.Forms.Button();
			this.btn_Done = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(12, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(716, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Migrating to MsSql Version 8 requires that xLab be exsited from all computers including the xLab Server\r\nand any Workstation (Local or Remote).\r\n";
			// 
			// pb_Progress
			// 
			this.pb_Progress.Location = new System.Drawing.Point(33, 163);
			this.pb_Progress.Name = "pb_Progress";
			this.pb_Progress.Size = new System.Drawing.Size(716, 12);
			this.pb_Progress.TabIndex = 1;
			// 
			// rtb_Progress
			// 
			this.rtb_Progress.Location = new System.Drawing.Point(33, 181);
			this.rtb_Progress.Name = "rtb_Progress";
			this.rtb_Progress.Size = new System.Drawing.Size(713, 415);
			this.rtb_Progress.TabIndex = 2;
			this.rtb_Progress.Text = "";
			// 
			// btn_StartMigration
			// 
			this.btn_StartMigration.Location = new System.Drawing.Point(653, 122);
			this.btn_StartMigration.Name = "btn_StartMigration";
			this.btn_StartMigration.Size = new System.Drawing.Size(108, 23);
			this.btn_StartMigration.TabIndex = 3;
			this.btn_StartMigration.Text = "Start Migration";
			this.btn_StartMigration.UseVisualStyleBackColor = true;
			this.btn_StartMigration.Click += new System.EventHandler(this.btn_StartMigration_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(159, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Where to backup Databases to:";
			// 
			// tb_BackUpPath
			// 
			this.tb_BackUpPath.Location = new System.Drawing.Point(177, 81);
			this.tb_BackUpPath.Name = "tb_BackUpPath";
			this.tb_BackUpPath.Size = new System.Drawing.Size(463, 20);
			this.tb_BackUpPath.TabIndex = 5;
			// 
			// btn_Browse
			// 
			this.btn_Browse.Location = new System.Drawing.Point(653, 79);
			this.btn_Browse.Name = "btn_Browse";
			this.btn_Browse.Size = new System.Drawing.Size(75, 23);
			this.btn_Browse.TabIndex = 6;
			this.btn_Browse.Text = "Browse";
			this.btn_Browse.UseVisualStyleBackColor = true;
			this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
			// 
			// btn_Done
			// 
			this.btn_Done.Location = new System.Drawing.Point(551, 122);
			this.btn_Done.Name = "btn_Done";
			this.btn_Done.Size = new System.Drawing.Size(75, 23);
			this.btn_Done.TabIndex = 7;
			this.btn_Done.Text = "Done";
			this.btn_Done.UseVisualStyleBackColor = true;
			this.btn_Done.Click += new System.EventHandler(this.btn_Done_Click);
			// 
			// MigrateMySqlToV8
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 608);
			this.Controls.Add(this.btn_Done);
			this.Controls.Add(this.btn_Browse);
			this.Controls.Add(this.tb_BackUpPath);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btn_StartMigration);
			this.Controls.Add(this.rtb_Progress);
			this.Controls.Add(this.pb_Progress);
			this.Controls.Add(this.label1);
			this.Name = "MigrateMySqlToV8";
			this.Text = "Migrate MySql to Version 8";
			this.Shown += new System.EventHandler(this.MigrateMySqlToV8_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar pb_Progress;
		private System.Windows.Forms.RichTextBox rtb_Progress;
		private System.Windows.Forms.Button btn_StartMigration;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tb_BackUpPath;
		private System.Windows.Forms.Button btn_Browse;
		private System.Windows.Forms.Button btn_Done;
	}
}
