using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The runs share one X display and the program's window thread, so they go one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace jalmetro.Tests
{
	/// <summary>
	/// Runs the program's code as its window thread would, and lays out Delphi files to convert.
	/// </summary>
	static class testRunner
	{
		/// <summary>
		/// Runs the action on a thread of its own, closing each message box that it shows, and
		/// returns the boxes' texts. Fails when the action does not end within a minute.
		/// </summary>
		internal static ArrayList runClosingBoxes( ThreadStart tsAction )
		{
			ArrayList alMessages = new ArrayList();
			Exception exThrown = null;
			Thread thRun = new Thread( delegate()
			{
				System.Windows.Forms.Timer tmClose = new System.Windows.Forms.Timer();
				tmClose.Interval = 100;
				tmClose.Tick += delegate
				{
					foreach( Form fmOpen in new ArrayList( Application.OpenForms ) )
					{
						if( fmOpen.Modal )
						{
							alMessages.Add( fmOpen.GetType().GetField( "msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( fmOpen ) );
							fmOpen.Close();
						}
					}
				};
				tmClose.Start();
				try
				{
					tsAction();
				}
				catch( Exception ex )
				{
					exThrown = ex;
				}
				tmClose.Stop();
			} );
			thRun.IsBackground = true;
			thRun.SetApartmentState( ApartmentState.STA );
			thRun.Start();
			Assert.True( thRun.Join( 60000 ), "The run did not end." );
			if( exThrown != null ) throw exThrown;
			return alMessages;
		}

		/// <summary>
		/// Names the folders in a new main window and presses Convert, as a user does.
		/// </summary>
		internal static frmMain convert( string sFromFolder, string sToFolder, ArrayList alMessages )
		{
			frmMain fmMain = null;
			alMessages.AddRange( runClosingBoxes( delegate()
			{
				fmMain = new frmMain();
				fmMain.tbFromFolder.Text = sFromFolder;
				fmMain.tbToFolder.Text = sToFolder;
				fmMain.btnConvert_Click( null, EventArgs.Empty );
			} ) );
			return fmMain;
		}

		/// <summary>
		/// Runs delphiCode on the From folder into a new folder, as Convert does, and returns the
		/// named field that the run left in it.
		/// </summary>
		internal static object runCode( string sFromFolder, string sField )
		{
			delphiCode dcCode = new delphiCode();
			runClosingBoxes( delegate()
			{
				frmMain fmMain = new frmMain();
				fmMain.tbFromFolder.Text = sFromFolder + "\\";
				fmMain.tbToFolder.Text = newFolder() + "\\";
				dcCode.convertProject( fmMain );
			} );
			return typeof( delphiCode ).GetField( sField, BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( dcCode );
		}

		/// <summary>
		/// A new empty folder.
		/// </summary>
		internal static string newFolder()
		{
			string sFolder = Path.Combine( Path.GetTempPath(), "jalmetro" + Guid.NewGuid().ToString( "N" ) );
			Directory.CreateDirectory( sFolder );
			return sFolder;
		}

		/// <summary>
		/// A new folder holding the given files, as pairs of name and text.
		/// </summary>
		internal static string writeFiles( params string[] aFiles )
		{
			string sFolder = newFolder();
			for( int i=0;i<aFiles.Length;i+=2 )
			{
				File.WriteAllText( Path.Combine( sFolder, aFiles[i] ), aFiles[i+1] );
			}
			return sFolder;
		}
	}
}
