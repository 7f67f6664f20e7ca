namespace jalmetro
{
	partial class frmMain
	{
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblFromFolder = new System.Windows.Forms.Label();
			this.tbFromFolder = new System.Windows.Forms.TextBox();
			this.lblToFolder = new System.Windows.Forms.Label();
			this.tbToFolder = new System.Windows.Forms.TextBox();
			this.lblProgramName = new System.Windows.Forms.Label();
			this.tbProgramName = new System.Windows.Forms.TextBox();
			this.lblSearchText = new System.Windows.Forms.Label();
			this.tbSearchText = new System.Windows.Forms.TextBox();
			this.btnConvert = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pbThis = new System.Windows.Forms.ProgressBar();
			this.pbAll = new System.Windows.Forms.ProgressBar();
			this.lblCurrentName = new System.Windows.Forms.Label();
			this.lblTwirl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// lblFromFolder
			//
			this.lblFromFolder.Location = new System.Drawing.Point(12, 15);
			this.lblFromFolder.Size = new System.Drawing.Size(90, 20);
			this.lblFromFolder.Text = "From folder:";
			//
			// tbFromFolder
			//
			this.tbFromFolder.Location = new System.Drawing.Point(108, 12);
			this.tbFromFolder.Size = new System.Drawing.Size(360, 20);
			this.tbFromFolder.TabIndex = 0;
			//
			// lblToFolder
			//
			this.lblToFolder.Location = new System.Drawing.Point(12, 41);
			this.lblToFolder.Size = new System.Drawing.Size(90, 20);
			this.lblToFolder.Text = "To folder:";
			//
			// tbToFolder
			//
			this.tbToFolder.Location = new System.Drawing.Point(108, 38);
			this.tbToFolder.Size = new System.Drawing.Size(360, 20);
			this.tbToFolder.TabIndex = 1;
			//
			// lblProgramName
			//
			this.lblProgramName.Location = new System.Drawing.Point(12, 67);
			this.lblProgramName.Size = new System.Drawing.Size(90, 20);
			this.lblProgramName.Text = "Program name:";
			//
			// tbProgramName
			//
			this.tbProgramName.Location = new System.Drawing.Point(108, 64);
			this.tbProgramName.ReadOnly = true;
			this.tbProgramName.Size = new System.Drawing.Size(360, 20);
			this.tbProgramName.TabIndex = 2;
			//
			// lblSearchText
			//
			this.lblSearchText.Location = new System.Drawing.Point(12, 93);
			this.lblSearchText.Size = new System.Drawing.Size(90, 20);
			this.lblSearchText.Text = "Search text:";
			//
			// tbSearchText
			//
			this.tbSearchText.Location = new System.Drawing.Point(108, 90);
			this.tbSearchText.Size = new System.Drawing.Size(360, 20);
			this.tbSearchText.TabIndex = 3;
			//
			// btnConvert
			//
			this.btnConvert.Location = new System.Drawing.Point(312, 120);
			this.btnConvert.Size = new System.Drawing.Size(75, 23);
			this.btnConvert.TabIndex = 4;
			this.btnConvert.Text = "Convert";
			this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
			//
			// btnCancel
			//
			this.btnCancel.Location = new System.Drawing.Point(393, 120);
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// pbThis
			//
			this.pbThis.Location = new System.Drawing.Point(12, 152);
			this.pbThis.Size = new System.Drawing.Size(456, 18);
			//
			// pbAll
			//
			this.pbAll.Location = new System.Drawing.Point(12, 176);
			this.pbAll.Size = new System.Drawing.Size(456, 18);
			//
			// lblCurrentName
			//
			this.lblCurrentName.Location = new System.Drawing.Point(12, 200);
			this.lblCurrentName.Size = new System.Drawing.Size(420, 20);
			//
			// lblTwirl
			//
			this.lblTwirl.Location = new System.Drawing.Point(438, 200);
			this.lblTwirl.Size = new System.Drawing.Size(30, 20);
			this.lblTwirl.Visible = false;
			//
			// frmMain
			//
			this.ClientSize = new System.Drawing.Size(480, 230);
			this.Controls.Add(this.lblFromFolder);
			this.Controls.Add(this.tbFromFolder);
			this.Controls.Add(this.lblToFolder);
			this.Controls.Add(this.tbToFolder);
			this.Controls.Add(this.lblProgramName);
			this.Controls.Add(this.tbProgramName);
			this.Controls.Add(this.lblSearchText);
			this.Controls.Add(this.tbSearchText);
			this.Controls.Add(this.btnConvert);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.pbThis);
			this.Controls.Add(this.pbAll);
			this.Controls.Add(this.lblCurrentName);
			this.Controls.Add(this.lblTwirl);
			this.Name = "frmMain";
			this.Text = "Delphi to C# Converter";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.Label lblFromFolder;
		internal System.Windows.Forms.TextBox tbFromFolder;
		private System.Windows.Forms.Label lblToFolder;
		internal System.Windows.Forms.TextBox tbToFolder;
		private System.Windows.Forms.Label lblProgramName;
		internal System.Windows.Forms.TextBox tbProgramName;
		private System.Windows.Forms.Label lblSearchText;
		internal System.Windows.Forms.TextBox tbSearchText;
		private System.Windows.Forms.Button btnConvert;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.ProgressBar pbThis;
		internal System.Windows.Forms.ProgressBar pbAll;
		internal System.Windows.Forms.Label lblCurrentName;
		internal System.Windows.Forms.Label lblTwirl;
	}
}
