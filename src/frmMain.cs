using System;
using System.Windows.Forms;

namespace jalmetro
{
	/// <summary>
	/// The main window: the user names the From and To folders and presses Convert. The
	/// conversion classes read and write its fields and controls while the run goes on.
	/// </summary>
	public partial class frmMain : Form
	{
		/// <summary>
		/// Output buffers of the unit being converted; loopAllFiles replaces them for each unit.
		/// </summary>
		internal RichTextBox rtbCode = new RichTextBox();
		internal RichTextBox rtbForm = new RichTextBox();
		/// <summary>
		/// Constructor lines that delphiForm collects for the unit's form.
		/// </summary>
		internal string sDeclarations = "";
		internal bool bIsCanceled;
		internal bool bIsFailed;
		/// <summary>
		/// Lifts delphiForm's limit of eight objects per form and shows the development messages.
		/// Nothing sets it in this edition.
		/// </summary>
		internal bool bDoingDevelopment = false;

		public frmMain()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs the conversion from the From folder into the To folder and shows how it ended.
		/// </summary>
		internal void btnConvert_Click( object sender, EventArgs e )
		{
			bIsCanceled = false;
			bIsFailed = false;
			// The conversion joins folder and file names with no separator.
			if( !tbFromFolder.Text.EndsWith( "\\" ) ) tbFromFolder.Text = tbFromFolder.Text + "\\";
			if( !tbToFolder.Text.EndsWith( "\\" ) ) tbToFolder.Text = tbToFolder.Text + "\\";
			new delphiCode().convertProject( this );
			if( bIsFailed ) lblCurrentName.Text = "Failed";
			else if( bIsCanceled ) lblCurrentName.Text = "Cancelled";
			else lblCurrentName.Text = "Finished";
		}

		/// <summary>
		/// The run pumps Application.DoEvents, so this click lands while it goes on.
		/// </summary>
		private void btnCancel_Click( object sender, EventArgs e )
		{
			bIsCanceled = true;
		}

		/// <summary>
		/// Keeps only the characters that can stand in a C# identifier: "No way!" gives "Noway".
		/// </summary>
		internal string removeIllegalChars( string sText )
		{
			string sOut = "";
			foreach( char cChar in sText )
			{
				if( char.IsLetterOrDigit( cChar ) || cChar == '_' ) sOut = sOut + cChar;
			}
			return sOut;
		}
	}
}
