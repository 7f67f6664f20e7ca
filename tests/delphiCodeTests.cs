/*
 * Checks the Delphi-to-C# conversion end to end. One test calls getParts.parseParts directly. The
 * rest go through testRunner, which either fills a frmMain's folder boxes and presses Convert, or
 * runs delphiCode.convertProject and reads one of its private fields back. Each run happens on
 * testRunner's own window thread, and the texts of any message boxes it shows come back in
 * alMessages, so an empty list means the conversion raised no message.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

namespace jalmetro.Tests
{
	public class delphiCodeTests
	{
		[Fact]
		public void parsePartsSplitsANestedCallAndAQuotedCommaAndPadsShortLists()
		{
			getParts gpCall = new getParts();
			// The commas inside bar(...) and inside the quoted string do not split parts. The
			// second part keeps its leading space, and the list is padded with an empty quoted
			// string as a third entry.
			Assert.True( gpCall.parseParts( new delphiCode(), "x := foo(bar(1, 2), \"a,b\");", "foo", 2 ) );
			// sPre is the text before the call's name, and sPost the text after its closing
			// parenthesis.
			Assert.Equal( "x := ", gpCall.sPre );
			Assert.Equal( new object[] { "bar(1, 2)", " \"a,b\"", "\"\"" }, gpCall.alParts.ToArray() );
			Assert.Equal( ";", gpCall.sPost );
		}

		[Fact]
		public void convertsAProjectIntoACSharpProject()
		{
			ArrayList alMessages = new ArrayList();
			string sToFolder = testRunner.newFolder();
			// The Demo sample is read from the test output folder and converted into an empty temp
			// folder.
			frmMain fmMain = testRunner.convert( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "samples", "Demo" ), sToFolder, alMessages );

			Assert.Empty( alMessages );
			Assert.Equal( "Finished", fmMain.lblCurrentName.Text );
			Assert.Equal( "Demo", fmMain.tbProgramName.Text );
			string sMain = File.ReadAllText( Path.Combine( sToFolder, "Main.cs" ) );
			string sDesigner = File.ReadAllText( Path.Combine( sToFolder, "Main.Designer.cs" ) );
			Assert.Contains( "namespace Demo", sMain );
			Assert.Contains( "public partial class Main : System.Windows.Forms.Form", sMain );
			Assert.Contains( "InitializeComponent();", sMain );
			Assert.Contains( "this.Edit1 = new System.Windows.Forms.TextBox();", sDesigner );
			Assert.Contains( "this.Button1.Text = \"OK\";", sDesigner );
			Assert.Contains( "this.Controls.Add(this.Label1);", sDesigner );
			Assert.Contains( "public Helper()", File.ReadAllText( Path.Combine( sToFolder, "Helper.cs" ) ) );
			// Sub.pas's const line has no spaces around its '='.
			foreach( string sFile in new string[] { "Main.cs", "Main.Designer.cs", "Helper.cs", Path.Combine( "sub", "Sub.cs" ) } )
			{
				// Equal split counts mean the file has as many '{' as '}'.
				string sCode = File.ReadAllText( Path.Combine( sToFolder, sFile ) );
				Assert.Equal( sCode.Split( '{' ).Length, sCode.Split( '}' ).Length );
			}
			// The templates' placeholder names are filled in: tsProgram runs the main unit's form,
			// and dbConnection takes the program's namespace.
			Assert.Contains( "Application.Run( new Main() );", File.ReadAllText( Path.Combine( sToFolder, "tsProgram.cs" ) ) );
			Assert.Contains( "namespace Demo", File.ReadAllText( Path.Combine( sToFolder, "dbConnection.cs" ) ) );
			string sProject = File.ReadAllText( Path.Combine( sToFolder, "Demo.csproj" ) );
			Assert.Contains( "<AssemblyName>Demo</AssemblyName>", sProject );
			Assert.Contains( "<Compile Include=\"Main.Designer.cs\">", sProject );
			Assert.Contains( "<Compile Include=\"sub\\Sub.cs\" />", sProject );
			Assert.Contains( "\"Demo.csproj\"", File.ReadAllText( Path.Combine( sToFolder, "Demo.sln" ) ) );
			Assert.True( File.Exists( Path.Combine( sToFolder, "Demo.csproj.user" ) ) );
			Assert.True( File.Exists( Path.Combine( sToFolder, "App.ico" ) ) );
			// The test expects no temp.txt or temp2.txt to be left in the To folder after a
			// finished run.
			Assert.False( File.Exists( Path.Combine( sToFolder, "temp.txt" ) ) );
			Assert.False( File.Exists( Path.Combine( sToFolder, "temp2.txt" ) ) );
		}

		[Fact]
		public void usesClauseKeepsOnlyUnitsWithAPathAndTakesTheirDescription()
		{
			string sUnit = "unit U;\r\ninterface\r\nimplementation\r\nend.";
			string sFromFolder = testRunner.writeFiles(
				"P.dpr", "program P;\r\nuses\r\n  Forms,\r\n  Main in 'Main.pas' {Main window: the form},\r\n  Helper in 'Helper.pas',\r\n  Windows;\r\nbegin\r\nend.",
				"Main.pas", sUnit, "Helper.pas", sUnit );
			// runCode returns delphiCode's aListOfFiles after the run. With the 40-character unit
			// text, Main's entry is "Main;Main.pas~Main window`40%0": the description is the
			// braces' text up to the colon. Helper has no braces, so it takes its unit name. Forms
			// and Windows have no 'in' path and are dropped.
			ArrayList alFiles = (ArrayList) testRunner.runCode( sFromFolder, "aListOfFiles" );

			Assert.Equal( new object[] { "Main;Main.pas~Main window`" + sUnit.Length + "%0", "Helper;Helper.pas~Helper`" + sUnit.Length + "%0" }, alFiles.ToArray() );
		}

		/// <summary>
		/// StartsWith lets each message carry more text after the expected opening. A missing .dpr,
		/// a library, no uses clause or a missing unit file each ends the run with exactly one box.
		/// </summary>
		[Theory]
		[InlineData( "Main.pas", "unit Main;", "A project file (*.dpr) could not be found in the 'From' directory." )]
		[InlineData( "Lib.dpr", "library Lib;\r\nuses\r\n  A in 'A.pas';\r\nbegin\r\nend.", "This project is a DLL." )]
		[InlineData( "P.dpr", "program P;\r\nbegin\r\nend.", "This project does not have any 'uses' statements." )]
		[InlineData( "P.dpr", "program P;\r\nuses\r\n  Gone in 'Gone.pas';\r\nbegin\r\nend.", "The file 'Gone.pas', which is specified in your project, is not found." )]
		public void failsWithItsMessageOnAProjectItCannotConvert( string sFileName, string sText, string sMessage )
		{
			ArrayList alMessages = new ArrayList();
			frmMain fmMain = testRunner.convert( testRunner.writeFiles( sFileName, sText ), testRunner.newFolder(), alMessages );

			Assert.True( fmMain.bIsFailed );
			Assert.Equal( "Failed", fmMain.lblCurrentName.Text );
			Assert.Single( alMessages );
			Assert.StartsWith( sMessage, (string) alMessages[0] );
		}

		/// <summary>
		/// The three units hold a class in the interface, a procedure heading there, or no
		/// interface section at all, and each must convert without a message.
		/// </summary>
		[Theory]
		[InlineData( "unit Menus;\r\n\r\ninterface\r\n\r\ntype\r\n  TfrmMenus = class(TForm)\r\n  end;\r\n\r\nimplementation\r\n\r\nend." )]
		[InlineData( "unit Menus;\r\n\r\ninterface\r\n\r\nprocedure ShowImplementationNotes;\r\n\r\nimplementation\r\n\r\nend." )]
		[InlineData( "unit Menus;\r\n\r\nimplementation\r\n\r\nend." )]
		public void convertsAUnitWhateverItsInterfaceHolds( string sUnit )
		{
			ArrayList alMessages = new ArrayList();
			string sToFolder = testRunner.newFolder();
			frmMain fmMain = testRunner.convert( testRunner.writeFiles(
				"Menus.dpr", "program Menus;\r\nuses\r\n  Menus in 'Menus.pas';\r\nbegin\r\nend.", "Menus.pas", sUnit ), sToFolder, alMessages );

			Assert.Empty( alMessages );
			Assert.Equal( "Finished", fmMain.lblCurrentName.Text );
			Assert.Contains( "public partial class Menus", File.ReadAllText( Path.Combine( sToFolder, "Menus.cs" ) ) );
		}

		[Fact]
		public void reportsAUnitItCannotConvertAndFails()
		{
			ArrayList alMessages = new ArrayList();
			frmMain fmMain = testRunner.convert( testRunner.writeFiles(
				"P.dpr", "program P;\r\nuses\r\n  Cut in 'Cut.pas';\r\nbegin\r\nend.",
				"Cut.pas", "unit Cut;\r\n\r\ninterface\r\n\r\nconst\r\n  iMax = 5;\r\n" ), testRunner.newFolder(), alMessages );

			Assert.True( fmMain.bIsFailed );
			Assert.Equal( "Failed", fmMain.lblCurrentName.Text );
			// A unit whose interface is never followed by implementation produces this one exact
			// message.
			Assert.Equal( new object[] { "Error reading import file: 'implementation' is not found after 'interface'." }, alMessages.ToArray() );
		}

		[Fact]
		public void removesACommentThatSpansSeveralLines()
		{
			string sFromFolder = testRunner.writeFiles(
				"P.dpr", "program P;\r\nuses\r\n  Notes in 'Notes.pas';\r\nbegin\r\nend.",
				"Notes.pas", "unit Notes;\r\n\r\ninterface\r\n\r\n{ Shared helpers for\r\n  the TGhost class\r\n  and more }\r\nconst\r\n  iMax = 5;\r\n\r\nimplementation\r\n\r\nend." );
			// runCode hands back delphiCode's rtbSourceCode. TGhost appears only inside the
			// three-line brace comment, so its absence shows the whole comment went while the
			// const after it stayed.
			string sCode = ( (System.Windows.Forms.RichTextBox) testRunner.runCode( sFromFolder, "rtbSourceCode" ) ).Text;

			Assert.DoesNotContain( "TGhost", sCode );
			Assert.Contains( "iMax = 5;", sCode );
		}

		[Fact]
		public void cancelEndsTheRunAndWritesNoProject()
		{
			string sToFolder = testRunner.newFolder();
			frmMain fmMain = null;
			ArrayList alMessages = testRunner.runClosingBoxes( delegate()
			{
				fmMain = new frmMain();
				// Show creates the window handle, which BeginInvoke needs before it can queue the
				// click.
				fmMain.Show();
				fmMain.tbFromFolder.Text = Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "samples", "Demo" );
				fmMain.tbToFolder.Text = sToFolder;
				// The click waits in the window's queue until the run first pumps its messages.
				fmMain.BeginInvoke( new System.Windows.Forms.MethodInvoker( fmMain.btnCancel.PerformClick ) );
				fmMain.btnConvert_Click( null, EventArgs.Empty );
			} );

			Assert.Empty( alMessages );
			Assert.True( fmMain.bIsCanceled );
			Assert.Equal( "Cancelled", fmMain.lblCurrentName.Text );
			// The *.cs* pattern also matches .csproj and .csproj.user, so a cancelled run leaves
			// no source or project files at all.
			Assert.Empty( Directory.GetFiles( sToFolder, "*.cs*", SearchOption.AllDirectories ) );
			Assert.Empty( Directory.GetFiles( sToFolder, "*.sln" ) );
		}
	}
}
