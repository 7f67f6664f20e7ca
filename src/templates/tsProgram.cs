using System;
using System.Windows.Forms;

namespace `template
{
	static class tsProgram
	{
		/// <summary>
		/// The entry point of the converted program: runs the main unit's form.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run( new `frmMain() );
		}
	}
}
