/*
 * Converts a Delphi program project into a C# Windows Forms project. loopAllFiles reads the first
 * .dpr in the 'From' folder and lists each uses entry that names a file. For each unit,
 * getContents writes a C# class shell into mainForm.rtbCode and, when a .dfm sits beside the unit,
 * a designer class into mainForm.rtbForm, which loopAllFiles then saves. The text helpers find and
 * replace words outside double-quoted strings, and removeAllComments moves Delphi comments into
 * alComments before the interface section is dispatched statement by statement. Both progress bars
 * and the bIsCanceled and bIsFailed flags on mainForm carry progress, stop and failure state
 * between steps, so the conversion must start with convertProject, which stores that form.
 * finishUp copies the template files, fills in the program name and adds the collected Compile
 * entries to the .csproj.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
namespace jalmetro
{
	class delphiCode
	{
		/// <summary>
		/// Module name of the first uses entry that has a file; buildTop compares unit names with
		/// it, and finishUp puts it into tsProgram.cs where "`frmMain" stands.
		/// </summary>
		private string sMainModuleName = "";
		/// <summary>
		/// Unit name read from "unit X;" by buildTop; createForm uses it as the C# class name and
		/// as the form's Name.
		/// </summary>
		private string sFormName = "";
		private int iLoopFile;
		private int iLoopAll;
		private int iDemoIsStopping;
		private int iFoundIndex;
		/// <summary>
		/// Size of the current unit's .dfm as stored in its list entry, or 0 without a .dfm;
		/// getContents adds it to the per-unit progress maximum.
		/// </summary>
		private long iSizeFormTotal;
		/// <summary>
		/// Spinner position for doTwirl, kept between calls.
		/// </summary>
		private int iTwirl;
		/// <summary>
		/// True when the current unit is the main module; only then does createForm add the static
		/// alParams list.
		/// </summary>
		private bool bIsMainPas;
		/// <summary>
		/// Set by getContents for each unit before buildTop and createForm read it; loopAllFiles
		/// reads it after getContents to decide whether a .Designer.cs file is saved.
		/// </summary>
		private bool bFormExists;

		/// <summary>
		/// Made anew by getContents for each unit that has a .dfm, and used by createForm to parse
		/// that form.
		/// </summary>
		private delphiForm delForm;
		private frmMain mainForm;

		/// <summary>
		/// One string per project unit, written by loopAllFiles as "module;file~desc`size%formsize"
		/// and read back by getFileName, getFileDesc, getFileSize and getFileSizeForm.
		/// </summary>
		private System.Collections.ArrayList aListOfFiles;
        /// <summary>
        /// Collects the Compile entries of every unit across the run; finishUp inserts its text
        /// before the last &lt;/ItemGroup&gt; of the .csproj.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtbCompile;
        /// <summary>
        /// Source of the unit being converted; removeAllComments replaces its text with the version
        /// without comments, which the interface pass and readLine then see.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtbSourceCode;
		/// <summary>
		/// Names of project units listed in an interface uses clause, filled by ConvertUseLine.
		/// </summary>
		private System.Collections.ArrayList alCurFilesUses;

		/// <summary>
		/// Opening of the designer class: the components field, the Dispose override and the start
		/// of InitializeComponent. createForm hands it to delForm.parseForm and closes the method
		/// with its own sSubButton text.
		/// </summary>
		private string sFormPreText = 
			"\t\t// Required designer variable.\r\n"+
			"\t\tprivate System.ComponentModel.IContainer components = null;\r"+
			"\r"+
			"\t\t// Clean up any resources being used.\r"+
			"\t\tprotected override void Dispose( bool disposing )\r"+
			"\t\t{\r"+
			"\t\t\tif( disposing )\r"+
			"\t\t\t{\r"+
			"\t\t\t\tif (components != null) \r"+
			"\t\t\t\t{\r"+
			"\t\t\t\t\tcomponents.Dispose();\r"+
			"\t\t\t\t}\r"+
			"\t\t\t}\r"+
			"\t\t\tbase.Dispose( disposing );\r"+
			"\t\t}\r"+
			"\r"+
			"\t\t#region Windows Form Designer generated code\r"+
			"\t\t/// <summary>\r"+
			"\t\t/// Required method for Designer support - do not modify\r"+
			"\t\t/// the contents of this method with the code editor.\r"+
			"\t\t/// </summary>\r"+
			"\t\tprivate void InitializeComponent()\r"+
			"\t\t{\r"+
			"\t\t\tthis.components = new System.ComponentModel.Container();\r"+
			"";

        #region Conversion methods
		/// <summary>
		/// The wait cursor is put back only when loopAllFiles returns; that method catches
		/// exceptions raised in its body and reports them through a message box and
		/// mainForm.bIsFailed.
		/// </summary>
		public void convertProject(frmMain _mainForm)
		{
			mainForm = _mainForm;
			Cursor.Current = Cursors.WaitCursor;
			loopAllFiles();
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// Drives a whole run: parses the .dpr, builds aListOfFiles, converts and saves each unit
		/// in list order, then calls finishUp. Each early return and the catch set
		/// mainForm.bIsFailed, and the finally block runs on all of these paths.
		/// </summary>
		public void loopAllFiles()
		{
			try
			{
				// pbAll.Maximum starts at 0 and grows by each unit's .pas and .dfm sizes while the
				// uses clause is read.
				mainForm.pbAll.Maximum = 0;
				mainForm.lblCurrentName.Text = "Initialization";
				mainForm.pbThis.Minimum = 0;
				mainForm.pbThis.Maximum = 0;
				mainForm.pbThis.Value = 0;
				mainForm.pbThis.Step = 1;
				mainForm.pbAll.Step = 1;
				sMainModuleName = "";

				// Fresh lists and work boxes for each run, so a second conversion does not inherit
				// units, Compile entries or comments from the first.
				aListOfFiles = new ArrayList();
				rtbCompile = new RichTextBox();
				rtbSourceCode = new RichTextBox();
				alComments = new ArrayList();
				alCurFilesUses = new ArrayList();

				bool bHasWritten = false;
                // Only the top level of the 'From' folder is searched; when several .dpr files
                // exist, the first one GetFiles returns is used.
                string [] aFiles = System.IO.Directory.GetFiles( mainForm.tbFromFolder.Text, "*.dpr", System.IO.SearchOption.TopDirectoryOnly);
				if( aFiles.Length < 1 )
				{
					MessageBox.Show( "A project file (*.dpr) could not be found in the 'From' directory." );
					mainForm.bIsFailed = true;
					return;
				}
				RichTextBox rtbDprCode = new RichTextBox();
				rtbDprCode.LoadFile( aFiles[0], RichTextBoxStreamType.PlainText );
				//remove spaces!!
				rtbDprCode.Text = rtbDprCode.Text.TrimStart();

				// findString must return 0, so 'library' or 'program' counts only as the first
				// word of the file, which the TrimStart above makes possible.
				if( findString( rtbDprCode.Text.ToLower(), "library" ) == 0 )
				{
					MessageBox.Show( "This project is a DLL.  Check the SelveNia website to see if DLLs are now converted and contact SelveNia to obtain the latest version." );
					mainForm.bIsFailed = true;
					return;
				}
				else if( findString( rtbDprCode.Text.ToLower(), "program" ) != 0 )
				{
					MessageBox.Show( "This project is not a dll or program.  Please contact SelveNia for free support regarding this project." );
					mainForm.bIsFailed = true;
					return;
				}
				// Here 'program' is at index 0, so the start is 7 and the length runs to the first
				// ';': "program Demo;" gives Substring(7, 5) = " Demo", trimmed to "Demo". This
				// name becomes the namespace and the project and solution file names.
				mainForm.tbProgramName.Text = rtbDprCode.Text.Substring( findString( rtbDprCode.Text.ToLower(), "program" ) + 7, rtbDprCode.Text.IndexOf( ";" )-7 ).Trim();

				// Without a uses clause there are no units to convert, so the run fails here.
				if( findString( rtbDprCode.Text.ToLower(), "uses" ) < 0 )
				{
					MessageBox.Show( "This project does not have any 'uses' statements.  Please contact SelveNia for free support." );
					mainForm.bIsFailed = true;
					return;
				}

				mainForm.lblCurrentName.Text = "Initialization (b)";
				Application.DoEvents();
                RichTextBox rtbUses = new RichTextBox();
				// Takes everything after 'uses' up to the next ';'; since units are separated by
				// commas, that is the whole clause, which rtbUses.Lines then splits into lines.
				int iLoc = findString( rtbDprCode.Text.ToLower(), "uses" ) + 4;
				rtbUses.Text = rtbDprCode.Text.Substring( iLoc, rtbDprCode.Text.Substring( iLoc ).IndexOf( ";" ) ).Trim();
				string sFileName, sDesc, sSize, sSizeForm, sModuleName;

				for( int j=0;j<rtbUses.Lines.Length;j++)
				{
					// Only lines naming a file, such as "Unit1 in 'Unit1.pas'", are taken; units
					// without an 'in' part are skipped. The word test is findString's, so 'in'
					// counts only when each neighbour is the line edge or a character in
					// delphiSeek.cSeek.
					if(  findString( rtbUses.Lines[j].ToLower(), "in" ) > -1 && rtbUses.Lines[j].IndexOf("'") > -1 )
					{
						//rtbUses.Lines[j] contains the file info for 1 file.
						sFileName = rtbUses.Lines[j].Substring( rtbUses.Lines[j].IndexOf("'")+1, rtbUses.Lines[j].LastIndexOf("'")-rtbUses.Lines[j].IndexOf("'")-1 );
						// The path is built by plain concatenation, so tbFromFolder.Text has to
						// end with a path separator.
						if( !System.IO.File.Exists( mainForm.tbFromFolder.Text + sFileName ) )
						{
							MessageBox.Show( "The file '" + sFileName + "', which is specified in your project, is not found.  Please call SelveNia for free support." );
							mainForm.bIsFailed = true;
							return;
						}
						System.IO.FileInfo fi = new System.IO.FileInfo( mainForm.tbFromFolder.Text + sFileName );
						sSize = ""+fi.Length;
						// pbAll counts bytes here; getContents later advances it by characters per
						// line.
						mainForm.pbAll.Maximum = mainForm.pbAll.Maximum + (int) fi.Length;
						// The .dfm is looked for beside the .pas under the same base name; a file
						// name without ".pas" makes LastIndexOf return -1, Substring throws, and
						// the catch below fails the run.
						if( System.IO.File.Exists( mainForm.tbFromFolder.Text + sFileName.Substring( 0, sFileName.ToLower().LastIndexOf(".pas") )+".dfm" ) )
						{
							fi = new System.IO.FileInfo( mainForm.tbFromFolder.Text + sFileName.Substring( 0, sFileName.ToLower().LastIndexOf(".pas") )+".dfm" );
							sSizeForm = ""+fi.Length;
						}
						else
						{
							sSizeForm = "0";
						}
						mainForm.pbAll.Maximum = mainForm.pbAll.Maximum + Convert.ToInt32( sSizeForm );
						// A brace comment supplies the description: "{Form1}" gives "Form1", and
						// "{Form1: TDataModule}" is cut at the colon to "Form1". Without braces
						// the module name is used.
						if( rtbUses.Lines[j].IndexOf("{") > -1 )
						{
							sDesc = rtbUses.Lines[j].Substring( rtbUses.Lines[j].IndexOf("{")+1 );
							if( sDesc.IndexOf( ":" ) > -1 )
							{
								sDesc = sDesc.Substring( 0, sDesc.IndexOf( ":" ) ); 
							}
							if( sDesc.IndexOf( "}" ) > -1 )
							{
								sDesc = sDesc.Substring( 0, sDesc.IndexOf( "}" ) );
							}
						}
						else
						{
							sDesc = rtbUses.Lines[j].Substring( 0, findString( rtbUses.Lines[j].ToLower(), "in" ) ).Trim();
						}
						// Module name is the text before the word 'in', trimmed: "Unit1 in
						// 'Unit1.pas'" gives "Unit1".
						sModuleName = rtbUses.Lines[j].Substring( 0, findString( rtbUses.Lines[j].ToLower(), "in" ) ).Trim();
						// The first unit with a file becomes the main module, which buildTop and
						// finishUp rely on.
						if( !bHasWritten )
						{
							bHasWritten = true;
							sMainModuleName = sModuleName;
						}
						// Example entry: "Unit1;Unit1.pas~Form1`10240%2048". The getters find the
						// fields by the first ';', '~', '`' and '%', so a module name, file name
						// or description holding one of them would shift the fields.
						aListOfFiles.Add( sModuleName + ";" + sFileName + "~"+sDesc+"`"+sSize+"%"+sSizeForm );
					}
				}
				// Each unit gets new rtbCode and rtbForm boxes and an empty sDeclarations, because
				// buildTop and createForm assign and append to them.
				for( int j=0;j<aListOfFiles.Count;j++)
				{
					mainForm.rtbForm.Dispose();
					mainForm.rtbCode.Dispose();
					mainForm.rtbForm = new RichTextBox();
					mainForm.rtbCode = new RichTextBox();
					mainForm.sDeclarations = "";

					// readLine counts from here, so it starts at the first line of the next unit
					// loaded.
					iLoopFile = 0;
					// A cancel stops before the next unit; finishUp still runs but does nothing
					// while bIsCanceled is set.
					if( mainForm.bIsCanceled ) break;
					getContents( j ); //our mainForm contains everything in rtbCode
					// temp.txt and temp2.txt are overwritten for each unit and deleted by finishUp
					// when the run is not canceled.
					mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + "temp.txt", RichTextBoxStreamType.PlainText );
					mainForm.rtbForm.SaveFile( mainForm.tbToFolder.Text + "temp2.txt", RichTextBoxStreamType.PlainText );

					//save the CS to a file in the top directory
					//make sure the directory already exists
					if( !mainForm.bIsCanceled )
					{
						// The unit's relative path is kept under the 'To' folder: "sub\Unit1.pas"
						// is written as sub\Unit1.cs there, and the sub folder is made first when
						// it is missing.
						string sFullPathName = mainForm.tbToFolder.Text + getFileName( j );
						if( !System.IO.Directory.Exists( sFullPathName.Substring( 0, sFullPathName.LastIndexOf("\\")+1 ) ) )
						{
							System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory( sFullPathName.Substring( 0, sFullPathName.LastIndexOf("\\")+1 ) );
							if( di == null || !di.Exists )
							{
								MessageBox.Show( "The directory '" + sFullPathName.Substring( 0, sFullPathName.LastIndexOf("\\")+1 ) + "' could not be created." );
							}
						}
						// The .cs name replaces the last ".pas" in the path.
						mainForm.rtbCode.SaveFile( sFullPathName.Substring( 0, sFullPathName.ToLower().LastIndexOf(".pas") )+".cs", RichTextBoxStreamType.PlainText );
						// The designer file is saved only when getContents found a .dfm for this
						// unit.
						if( bFormExists )
						{
							mainForm.rtbForm.SaveFile( sFullPathName.Substring( 0, sFullPathName.ToLower().LastIndexOf(".pas") )+".Designer.cs", RichTextBoxStreamType.PlainText );
						}
					}
				}
				// finishUp runs after the loop even when a cancel broke it; it checks bIsCanceled
				// itself.
				finishUp();
			}
			catch( Exception ex )
			{
				MessageBox.Show( "There was an error loading your project.  Please contact SelveNia for free support on this issue: " + ex.Message );
				mainForm.bIsFailed = true;
				return;
			}
			finally
			{
				// The finally also runs after the early returns above, leaving pbThis full unless
				// the user canceled.
				if( !mainForm.bIsCanceled ) mainForm.pbThis.Value = mainForm.pbThis.Maximum;
			}
		}
		/// <summary>
		/// Converts one unit: sets up progress, writes the header, strips comments, parses the
		/// interface section, walks the lines for progress and cancel, then restores comments.
		/// An error that stops the unit is shown and marks the run as failed.
		/// </summary>
		public void getContents( int iWhichFile )
		{
			try
			{
				mainForm.pbThis.Minimum = 0;
				mainForm.pbThis.Value = 0;
				// The per-unit bar starts from the .pas size stored in the list entry, in bytes.
				mainForm.pbThis.Maximum = Convert.ToInt32( getFileSize( iWhichFile ) );
				mainForm.lblCurrentName.Text = getFileDesc( iWhichFile );
				//get the full file name
				string sFullPathName = getFileName( iWhichFile );
				Application.DoEvents();
				rtbSourceCode.LoadFile( mainForm.tbFromFolder.Text + sFullPathName, RichTextBoxStreamType.PlainText );
				// bFormExists and iSizeFormTotal must be set here, before buildTop and createForm,
				// which both read bFormExists.
				if( System.IO.File.Exists( mainForm.tbFromFolder.Text + sFullPathName.Substring( 0, sFullPathName.ToLower().LastIndexOf(".pas") )+".dfm" ) )
				{
					bFormExists = true;
					iSizeFormTotal = Convert.ToInt32( getFileSizeForm( iWhichFile ) );
				}
				else
				{
					iSizeFormTotal = 0;
					bFormExists = false;
				}
				// Adds the .dfm size and 4% of the .pas size times the step: a 10000-byte unit
				// with a 2000-byte form and step 1 gets 10000 + 2000 + 400 = 12400. The old
				// Maximum is read on the right, before the assignment.
				mainForm.pbThis.Maximum = mainForm.pbThis.Maximum + (int) iSizeFormTotal + (int) ( mainForm.pbThis.Maximum * .04 * mainForm.pbThis.Step );
				// buildTop writes the using lines and namespace and must come before createForm,
				// which appends the class. If buildTop finds no unit name it sets bIsCanceled, and
				// loopAllFiles then saves nothing for this unit.
				buildTop( sFullPathName );
				// Each form gets a parser of its own, since its fields hold one form's state.
				if( bFormExists ) delForm = new delphiForm( mainForm, this );
				createForm( sFullPathName );
				mainForm.lblCurrentName.Text = "Processing the code for " + sFullPathName;
				Application.DoEvents();

				// The interface pass below therefore works on source without comments.
				removeAllComments();

				int iLoop = 0;
				int iPos = 0;
				int iEnd = rtbSourceCode.Lines.Length;

                getSection mySection = new getSection();
                InterfaceMethod(mySection.grabber("interface", "implementation", rtbSourceCode.Text));

				alCurFilesUses.Clear();

				string sLine = "";
				// This loop reads each line only to move both progress bars and to notice a
				// cancel.
				for(int j=0;j<iEnd;j++)
				{
					sLine = rtbSourceCode.Lines[j];
					try
					{
						iPos = sLine.Length;
						mainForm.pbThis.Value = mainForm.pbThis.Value + iPos + 1; //add 1 for carriage return
						mainForm.pbAll.Value = mainForm.pbAll.Value + iPos + 1; //add 1 for carriage return
						// iLoop++ > 50 is true when iLoop was 51, so the window is pumped on every
						// 52nd line.
						if( iLoop++ > 50 )
						{
							iLoop = 0;
							Application.DoEvents();
						}
						if( mainForm.bIsCanceled ) break;
                    }
					catch( Exception ex )
					{
						// An exception on one line, such as a progress value past its Maximum, is
						// shown only in development mode and the loop goes on.
						if(mainForm.bDoingDevelopment) MessageBox.Show( "Error reading import file: " + ex.Message + "\r    Line: " + sLine + "\r    Line # " + j );
					}
				}

				// Fills the bar, since the line sums need not reach the Maximum set above.
				mainForm.pbThis.Value = mainForm.pbThis.Maximum;
				putBackComments();
			}
			catch( Exception ex )
			{
				// The unit stops part way, so the run ends as failed and its comments are not
				// carried into the next unit.
				MessageBox.Show( "Error reading import file: " + ex.Message );
				mainForm.bIsFailed = true;
				alComments.Clear();
			}
		}
		/// <summary>
		/// The next line of the unit being converted; iLoopFile counts the lines read.
		/// </summary>
		internal string readLine()
		{
			return rtbSourceCode.Lines[iLoopFile++];
		}
		/// <summary>
		/// Writes the start of the unit's output: finds the unit name, marks the main module,
		/// writes the using lines and namespace into rtbCode (and the namespace into rtbForm for a
		/// form), and appends the unit's Compile entries to rtbCompile.
		/// </summary>
		private void buildTop( string sFileName )
		{
			//grab the unit Name
			if( (iFoundIndex=findString( rtbSourceCode.Text, "unit" )) > -1 )
			{
				// Skips "unit " and stops at the next ';': "unit Unit1;" at index 0 gives
				// Substring(5, 9 - 0 - 5) = "Unit1".
				sFormName = rtbSourceCode.Text.Substring( iFoundIndex+5, rtbSourceCode.Text.IndexOf( ";", iFoundIndex )-iFoundIndex-5 );
			}
			else
			{
				// Setting bIsCanceled ends the whole run, not just this unit: loopAllFiles saves
				// nothing more and finishUp does nothing.
				MessageBox.Show( "Unit name not found in file '" + sFileName + "'" );
				mainForm.bIsCanceled = true;
				return;
			}
			// Compared without regard to case, so "unit1" in the .dpr and "Unit1" in the unit
			// still match.
			if( sFormName.ToLower().Equals( sMainModuleName.ToLower() ) )
			{
				bIsMainPas = true;
			}
			else
			{
				bIsMainPas = false;
			}
			// Assigns rather than appends, so this is the first text of the unit's .cs output.
			mainForm.rtbCode.Text = "using System;\r\n" +
				"using System.Drawing;\r\n" +
				"using System.Collections;\r\n" +
				"using System.ComponentModel;\r\n" +
				"using System.Windows.Forms;\r\n" +
				"using System.Threading;\r\n" +
				"using System.IO;\r\n" +
				"using System.Text;\r\n" +
				"using System.Diagnostics;\r\n" +
				"using System.Data;\r\n" +
				"using System.Data.SqlClient;\r\n\r\n";

			mainForm.rtbCode.Text = mainForm.rtbCode.Text + "namespace " + mainForm.tbProgramName.Text + "\r\n{\r\n";
			if( bFormExists )
			{
				mainForm.rtbForm.Text = "namespace " + mainForm.tbProgramName.Text + "\r\n{\r\n";
			}

            //tack on to the rtbCompile
            string sDefaultFormPart = sFileName;
            // DependentUpon takes the file name without folders: "sub\Unit1.pas" gives "Unit1.cs",
            // while Include keeps "sub\Unit1.cs".
            if (sFileName.IndexOf("\\") > -1)
            {
                sDefaultFormPart = sDefaultFormPart.Substring(sDefaultFormPart.LastIndexOf("\\") + 1);
            }

            if (bFormExists)
            {
                rtbCompile.Text = rtbCompile.Text + "    <Compile Include=\"" + sFileName.Substring(0, sFileName.ToLower().IndexOf(".pas")) + ".cs\">\r" +
                    "      <SubType>Form</SubType>\r" +
                    "    </Compile>\r" +
                    "    <Compile Include=\"" + sFileName.Substring(0, sFileName.ToLower().IndexOf(".pas")) + ".Designer.cs\">\r" +
                    "      <DependentUpon>" + sDefaultFormPart.Substring(0, sDefaultFormPart.ToLower().IndexOf(".pas")) + ".cs</DependentUpon>\r" +
                    "    </Compile>\r";
            }
            else
            {
                rtbCompile.Text = rtbCompile.Text + "    <Compile Include=\"" + sFileName.Substring(0, sFileName.ToLower().IndexOf(".pas")) + ".cs\" />\r";
            }
		}
		/// <summary>
		/// Appends the class to rtbCode: header, helper fields and a constructor that creates
		/// aUtils and dbConn. For a unit with a .dfm it also builds the designer class in rtbForm
		/// from delForm.parseForm's output.
		/// </summary>
		private void createForm( string sFileName )
		{
			// Closes InitializeComponent and its region after the parsed form block, setting
			// this.Name to the unit name.
			string sSubButton = "\t\t\tthis.Name = \""+sFormName+"\";\r" +
				"\t\t\tthis.ResumeLayout(false);\r" +
				"\t\t\tthis.PerformLayout();\r" +
				"\t\t}\r" +
				"\t\t#endregion\r\r";

			if( bFormExists ) mainForm.lblCurrentName.Text = "Processing the form for " + sFileName;

			// Only a unit with a .dfm derives from System.Windows.Forms.Form; other units become
			// plain partial classes.
			if( bFormExists )
			{
				mainForm.rtbCode.Text = mainForm.rtbCode.Text + "\tpublic partial class " + sFormName + " : System.Windows.Forms.Form ";
			}
			else
			{
				mainForm.rtbCode.Text = mainForm.rtbCode.Text + "\tpublic partial class " + sFormName;
			}

			if( bFormExists )
			{
				mainForm.rtbCode.Text = mainForm.rtbCode.Text + "\r\t{\r";
			}
			else
			{
				mainForm.rtbCode.Text = mainForm.rtbCode.Text + "\r\t{\r";
			}
			mainForm.rtbCode.Text = mainForm.rtbCode.Text + 
				"\t\tprivate tsUtils aUtils;\r" +
				"\t\tprivate dbConnection dbConn;\r" +
				"\t\tprotected SqlDataReader dr;\r" +
				"\t\tprotected StringBuilder sbSQL;\r";
			// alParams is static and declared only in the main module's class, so the program has
			// one such list.
			if( bIsMainPas ) mainForm.rtbCode.Text = mainForm.rtbCode.Text +
				 "\t\tinternal static ArrayList alParams = new ArrayList();\r\r";

			mainForm.rtbCode.Text = mainForm.rtbCode.Text + "\t\tpublic "+sFormName+"()\r\t\t{\r";
			// InitializeComponent is called only when a designer file will define it, from
			// sFormPreText.
			if( bFormExists ) mainForm.rtbCode.Text = mainForm.rtbCode.Text + "\t\t\t// Required for Windows Form Designer support\r\t\t\tInitializeComponent();\r";
			
			if( bFormExists )
			{
				// parseForm runs before mainForm.sDeclarations is read below, so whatever it
				// leaves there ends up in the constructor body.
				string sFormBlock = delForm.parseForm( mainForm.tbFromFolder.Text + sFileName.Substring( 0, sFileName.ToLower().LastIndexOf(".pas") )+".dfm", sFormPreText );

				mainForm.rtbCode.Text = mainForm.rtbCode.Text + "\t\t\taUtils = new tsUtils();\r" +
						"\t\t\tdbConn = new dbConnection( aUtils );\r" + 
					mainForm.sDeclarations +
					"\t\t}\r\r";

				// rtbForm already holds the namespace line from buildTop; this adds the partial
				// class, the parsed block, sSubButton, and the closing braces of class and
				// namespace.
				mainForm.rtbForm.Text = mainForm.rtbForm.Text + "\tpartial class " + sFormName + "\r" +
					"\t{\r" +
					sFormBlock + 
					sSubButton +
					"\t}\r" +
					"}\r";
			}
			else
			{
				mainForm.rtbCode.Text = mainForm.rtbCode.Text + 
					"\t\t\taUtils = new tsUtils();\r" +
					"\t\t\tdbConn = new dbConnection( aUtils );\r" +
					"\t\t}\r\r";
			}
			// Closes the class and the namespace here, so the unit stays balanced even when a
			// later step of getContents fails.
			mainForm.rtbCode.Text = mainForm.rtbCode.Text + "\t}\r}\r";
		}
		/// <summary>
		/// Runs only when not canceled. Copies the helper files and templates from the program's
		/// own folder into the 'To' folder, then loads each copy, puts in the program name and
		/// saves it back.
		/// </summary>
		private void finishUp()
		{
			if( !mainForm.bIsCanceled )
			{
				mainForm.lblCurrentName.Text = "Finalization";
				mainForm.pbThis.Minimum = 0;
				mainForm.pbThis.Maximum = 100;
				mainForm.pbThis.Value = 0;
				Application.DoEvents();
				mainForm.pbAll.Value = mainForm.pbAll.Maximum;
				// Overwrite is true, so files from an earlier run are replaced; a missing template
				// throws, and loopAllFiles reports the failure.
				System.IO.File.Copy( Application.StartupPath + "\\tsUtils.cs", mainForm.tbToFolder.Text + "tsUtils.cs", true );
				System.IO.File.Copy( Application.StartupPath + "\\tsProgram.cs", mainForm.tbToFolder.Text + "tsProgram.cs", true );
				System.IO.File.Copy( Application.StartupPath + "\\dbConnection.cs", mainForm.tbToFolder.Text + "dbConnection.cs", true );
				System.IO.File.Copy( Application.StartupPath + "\\App.ico", mainForm.tbToFolder.Text + "App.ico", true );
				System.IO.File.Copy( Application.StartupPath + "\\template.csproj", mainForm.tbToFolder.Text + mainForm.tbProgramName.Text + ".csproj", true );
				System.IO.File.Copy( Application.StartupPath + "\\template.csproj.user", mainForm.tbToFolder.Text + mainForm.tbProgramName.Text + ".csproj.user", true );
				System.IO.File.Copy( Application.StartupPath + "\\template.sln", mainForm.tbToFolder.Text + mainForm.tbProgramName.Text + ".sln", true );
				mainForm.pbThis.Value = 33;
				Application.DoEvents();

				mainForm.rtbCode.Dispose();
				mainForm.rtbCode = new RichTextBox();
				mainForm.rtbCode.LoadFile( mainForm.tbToFolder.Text + "tsUtils.cs", RichTextBoxStreamType.PlainText );
				// The .cs helpers use the "`template" marker; .csproj.user, .sln and .csproj below
				// replace the bare word "template".
				mainForm.rtbCode.Text = mainForm.rtbCode.Text.Replace( "`template", mainForm.tbProgramName.Text );
				mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + "temp.txt", RichTextBoxStreamType.PlainText );
				mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + "tsUtils.cs", RichTextBoxStreamType.PlainText );

				mainForm.rtbCode.Dispose();
				mainForm.rtbCode = new RichTextBox();
				mainForm.rtbCode.LoadFile( mainForm.tbToFolder.Text + "tsProgram.cs", RichTextBoxStreamType.PlainText );
				mainForm.rtbCode.Text = mainForm.rtbCode.Text.Replace( "`template", mainForm.tbProgramName.Text );
				// tsProgram.cs also gets the main module's name where "`frmMain" stands.
				mainForm.rtbCode.Text = mainForm.rtbCode.Text.Replace( "`frmMain", sMainModuleName );
				mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + "temp.txt", RichTextBoxStreamType.PlainText );
				mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + "tsProgram.cs", RichTextBoxStreamType.PlainText );

				mainForm.rtbCode.Dispose();
				mainForm.rtbCode = new RichTextBox();
				mainForm.rtbCode.LoadFile( mainForm.tbToFolder.Text + "dbConnection.cs", RichTextBoxStreamType.PlainText );
				mainForm.rtbCode.Text = mainForm.rtbCode.Text.Replace( "`template", mainForm.tbProgramName.Text );
				mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + "temp.txt", RichTextBoxStreamType.PlainText );
				mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + "dbConnection.cs", RichTextBoxStreamType.PlainText );

				mainForm.rtbCode.Dispose();
				mainForm.rtbCode = new RichTextBox();
				mainForm.rtbCode.LoadFile( mainForm.tbToFolder.Text + mainForm.tbProgramName.Text + ".csproj.user", RichTextBoxStreamType.PlainText );
				mainForm.rtbCode.Text = mainForm.rtbCode.Text.Replace( "template", mainForm.tbProgramName.Text );
				mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + "temp.txt", RichTextBoxStreamType.PlainText );
				mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + mainForm.tbProgramName.Text + ".csproj.user", RichTextBoxStreamType.PlainText );

				mainForm.rtbCode.Dispose();
				mainForm.rtbCode = new RichTextBox();
				mainForm.rtbCode.LoadFile( mainForm.tbToFolder.Text + mainForm.tbProgramName.Text + ".sln", RichTextBoxStreamType.PlainText );
				mainForm.rtbCode.Text = mainForm.rtbCode.Text.Replace( "template", mainForm.tbProgramName.Text );
				mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + "temp.txt", RichTextBoxStreamType.PlainText );
				mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + mainForm.tbProgramName.Text + ".sln", RichTextBoxStreamType.PlainText );
				mainForm.pbThis.Value = 66;
				Application.DoEvents();

				mainForm.rtbCode.Dispose();
				mainForm.rtbCode = new RichTextBox();
				mainForm.rtbCode.LoadFile( mainForm.tbToFolder.Text + mainForm.tbProgramName.Text + ".csproj", RichTextBoxStreamType.PlainText );
				mainForm.rtbCode.Text = mainForm.rtbCode.Text.Replace( "template", mainForm.tbProgramName.Text );
				// Inserts the Compile entries just before the last "</ItemGroup>"; the template
				// must contain that tag, or LastIndexOf gives -1 and Substring throws.
				mainForm.rtbCode.Text = mainForm.rtbCode.Text.Substring( 0, mainForm.rtbCode.Text.LastIndexOf( "</ItemGroup>" ) ) + 
					rtbCompile.Text + 
					mainForm.rtbCode.Text.Substring( mainForm.rtbCode.Text.LastIndexOf( "</ItemGroup>" ) );
				mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + "temp.txt", RichTextBoxStreamType.PlainText );
				mainForm.rtbCode.SaveFile( mainForm.tbToFolder.Text + mainForm.tbProgramName.Text + ".csproj", RichTextBoxStreamType.PlainText );

				// The temp files written by the per-unit loop and by this method are removed last.
				System.IO.File.Delete( mainForm.tbToFolder.Text + "temp.txt" );
				System.IO.File.Delete( mainForm.tbToFolder.Text + "temp2.txt" );
				mainForm.pbThis.Value = 100;
				Application.DoEvents();
			}
		}
		/// <summary>
		/// Returns the text between '~' and '`', which is the {Desc} text or the module name.
		/// </summary>
		private string getFileDesc( int iWhichOne )
		{
			string sTmp = aListOfFiles[iWhichOne].ToString();
			return sTmp.Substring( sTmp.IndexOf( "~" )+1, sTmp.IndexOf( "`" )-sTmp.IndexOf( "~" )-1 );
		}
		/// <summary>
		/// Text between the first ';' and the first '~': "Unit1;sub\Unit1.pas~Form1`10240%2048"
		/// gives "sub\Unit1.pas".
		/// </summary>
		private string getFileName( int iWhichOne )
		{
			string sTmp = aListOfFiles[iWhichOne].ToString();
			return sTmp.Substring( sTmp.IndexOf( ";" )+1, sTmp.IndexOf( "~" )-sTmp.IndexOf( ";" )-1 );
		}
		/// <summary>
		/// Text between '`' and '%', "10240" in the example above; anything Utils.isNumeric rejects
		/// becomes "0".
		/// </summary>
		private string getFileSize( int iWhichOne )
		{
			string sTmp = aListOfFiles[iWhichOne].ToString();
			string sTmp2 = sTmp.Substring( sTmp.IndexOf("`") + 1, sTmp.IndexOf("%")-sTmp.IndexOf("`")-1 );
			if( Utils.isNumeric( sTmp2 ) )
			{
				return sTmp2;
			}
			return "0";
		}
		/// <summary>
		/// Everything after '%', "2048" in the example; a unit without a .dfm stores "0", and text
		/// Utils.isNumeric rejects also gives "0".
		/// </summary>
		private string getFileSizeForm( int iWhichOne )
		{
			string sTmp = aListOfFiles[iWhichOne].ToString();
			string sTmp2 = sTmp.Substring( sTmp.IndexOf("%") + 1 );
			if( Utils.isNumeric( sTmp2 ) )
			{
				return sTmp2;
			}
			return "0";
		}
		/// <summary>
		/// Looks the color up in lower case, as the table keys are; an unknown color falls back to
		/// white for backgrounds and black for text. iFoundIndex is shared with buildTop, so its
		/// value is not kept across calls.
		/// </summary>
		public string translateColor( string sColor, bool bIsBackground )
		{
			if( ( iFoundIndex = Array.IndexOf( delphiSeek.aColorSearch, sColor.ToLower() ) ) > -1 )
			{
				return delphiSeek.aColors[iFoundIndex,1];
			}
			else 
			{
				if( bIsBackground ) return "Color.White";
				else return "Color.Black";
			}
		}
		/// <summary>
		/// Replaces each table color name found in the line with its C# value. The test looks for
		/// aColors[j,0] in the lower-cased line, and myReplaceAll then replaces the hits findString
		/// accepts outside double quotes. aColorSearch.Length bounds the loop over the rows of
		/// aColors, so both tables need the same number of rows.
		/// </summary>
		public string translateColors( string sLine )
		{
			for( int j=0;j<delphiSeek.aColorSearch.Length;j++)
			{
				if( (sLine.ToLower().IndexOf( delphiSeek.aColors[j,0] ) > -1 ) )
				{
					sLine = myReplaceAll( sLine, delphiSeek.aColors[j,0], delphiSeek.aColors[j,1] );
				}
			}
			return sLine;
		}
        /// <summary>
        /// Returns one FontStyle for a Delphi style set, checked in the order bold, italic,
        /// strikeout, underline: "[fsBold,fsItalic]" gives only "FontStyle.Bold". An empty set or
        /// no known name gives "FontStyle.Regular".
        /// </summary>
        public static string translateStyles( string sStyle )
        {
            if( sStyle.ToLower().IndexOf( "fsbold" ) > -1 )
            {
                return "FontStyle.Bold";
            }
            else if( sStyle.ToLower().IndexOf( "fsitalic" ) > -1 )
            {
                return "FontStyle.Italic";
            }
            else if( sStyle.ToLower().IndexOf( "fsstrikeout" ) > -1 )
            {
                return "FontStyle.Strikeout";
            }
            else if( sStyle.ToLower().IndexOf( "fsunderline" ) > -1 )
            {
                return "FontStyle.Underline";
            }
            return "FontStyle.Regular";
        }
        /// <summary>
        /// Maps Delphi alignment names, compared trimmed and without regard to case: "taCenter"
        /// gives "ContentAlignment.MiddleCenter", "dtaRight" gives "LeftRightAlignment.Right", and
        /// any other name starting with "dta" gives "LeftRightAlignment.Left". Anything else is
        /// returned as given, untrimmed.
        /// </summary>
        public static string translateAlignment( string sAlignment )
        {
            if( sAlignment.Trim().ToLower().Equals( "tacenter" ) )
            {
                return "ContentAlignment.MiddleCenter";
            }
            else if( sAlignment.Trim().ToLower().Equals( "tarightjustify" )
                || sAlignment.Trim().ToLower().Equals( "taright" ) )
            {
                return "ContentAlignment.MiddleRight";
            }
            else if( sAlignment.Trim().ToLower().Equals( "taleftjustify" )
                || sAlignment.Trim().ToLower().Equals( "taleft" ) )
            {
                return "ContentAlignment.MiddleLeft";
            }
            else if( sAlignment.Trim().ToLower().Equals( "dtaright" ) )
            {
                return "LeftRightAlignment.Right";
            }
            if( sAlignment.Trim().ToLower().StartsWith( "dta" ) )
            {
                return "LeftRightAlignment.Left";
            }
            else return sAlignment;
        }
        #endregion

        #region Replacement and Find Methods

        /// <summary>
        /// Finds the first occurrence anywhere, ignoring case, then lets myReplaceDetail replace it
        /// and go on with later hits found by findString.
        /// </summary>
        internal string myReplace( string sLine, string sFind, string sReplace )
        {
            return myReplaceDetail( sLine, sLine.ToUpper().IndexOf( sFind.ToUpper() ), sFind, sReplace );
        }
        /// <summary>
        /// Replaces sFind at a known position unless that position is inside double quotes; a
        /// position of -1 returns the line unchanged.
        /// </summary>
        private string myReplacePos( string sLine, int iPos, string sFind, string sReplace )
        {
            if( iPos > -1 && !isInQuotes( sLine, iPos ) )
            {
                sLine = sLine.Substring( 0, iPos ) + sReplace + sLine.Substring( iPos+sFind.Length );
            }
            return sLine;

        }
        /// <summary>
        /// Starts from the first hit findString accepts rather than the first raw occurrence.
        /// </summary>
        private string myReplaceAll( string sLine, string sFind, string sReplace )
        {
            return myReplaceDetail( sLine, findString( sLine, sFind.ToLower() ), sFind, sReplace );
        }
        /// <summary>
        /// Replaces the hit at iPos, then searches the text after it, making findString's offset
        /// absolute by adding iPosPrior + 1. It stops near the end of the line, when nothing more
        /// is found, or when the next hit starts within sReplace.Length of the previous one.
        /// Example: in "x = Red;", replacing "Red" with "Color.Red" at 4 gives "x = Color.Red;"; a
        /// next hit at 10 lies in the new text, and 4 + 9 &gt; 10 ends the loop.
        /// </summary>
        private string myReplaceDetail( string sLine, int iPos, string sFind, string sReplace )
        {
            int iPosPrior = iPos;
            while( iPos > -1 )
            {
                if( iPos > -1 && !isInQuotes( sLine, iPos ) )
                {
                    sLine = sLine.Substring( 0, iPos ) + sReplace + sLine.Substring( iPos+sFind.Length );
                }
                if( sLine.Length > 0 )
                {
                    // When iPos + 1 is not before the last character, the line is returned without
                    // a further search.
                    if( iPos+1 < sLine.Length - 1 )
                        iPos = findString( sLine.Substring( iPos+1 ), sFind.ToLower() );
                    else
                        return sLine;
                }
                else
                {
                    iPos = -1;
                }
                if( iPos > -1 )
                {
                    iPos = iPos + iPosPrior + 1;
                }
                if( ( iPosPrior == iPos || iPos == -1 || iPosPrior+sReplace.Length > iPos ) )
                {
                    return sLine;
                }
                iPosPrior = iPos;
            }
            return sLine;
        }
        private string myReplaceAll2( string sLine, string sFind, string sReplace )
        {
            int iPos = 0;
            int iLen = 0;
            while( ( iLen = findString( sLine.Substring( iPos ), sFind ) ) > -1 )
            {
                iPos = iPos + iLen;
                sLine = sLine.Substring( 0, iPos ) + sReplace + sLine.Substring( iPos+++sFind.Length );
            }
            return sLine;
        }
        private int findFirstPart( string sLine )
        {
            int iStart = 0;
            if( sLine.LastIndexOf( " " ) > iStart ) iStart = sLine.LastIndexOf( " " );
            if( sLine.LastIndexOf( "\t" ) > iStart ) iStart = sLine.LastIndexOf( "\t" );
            if( sLine.LastIndexOf( "]" ) > iStart ) iStart = sLine.LastIndexOf( "]" );
            if( sLine.LastIndexOf( ")" ) > iStart ) iStart = sLine.LastIndexOf( ")" );
            if( sLine.LastIndexOf( "[" ) > iStart ) iStart = sLine.LastIndexOf( "[" );
            if( sLine.LastIndexOf( "(" ) > iStart ) iStart = sLine.LastIndexOf( "(" );
            if( sLine.LastIndexOf( "," ) > iStart ) iStart = sLine.LastIndexOf( "," );

            if( iStart == 0 )
            {
                int iLenTrimmedLeft = sLine.TrimStart().Length;
                iStart = sLine.Length - iLenTrimmedLeft-1;
                if( iStart < 0 ) iStart = 0;
            }
            else
            {
                iStart++;
            }
            return iStart;
        }
        private int findLastPart( string sLine )
        {
            int iEnd = 999999999;
            int iTmp = -1;
            int iSpace, iTab, iCloseBracket, iCloseParenthasis;
            int iOpenBracket, iOpenParenthasis, iComma, iSemicolon;
            int iPlus, iMinus;
            if( ( iSpace = sLine.IndexOf( " " ) ) > -1 && ( ( iTmp = iSpace ) < iEnd ) ) iEnd = iTmp;
            if( ( iTab = sLine.IndexOf( "\t" ) ) > -1 && ( ( iTmp = iTab ) < iEnd ) ) iEnd = iTmp;
            if( ( iCloseBracket = sLine.IndexOf( "]" ) ) > -1 && ( ( iTmp = iCloseBracket ) < iEnd ) ) iEnd = iTmp;
            if( ( iCloseParenthasis = sLine.IndexOf( ")" ) ) > -1 && ( ( iTmp = iCloseParenthasis ) < iEnd ) ) iEnd = iTmp;
            if( ( iOpenBracket = sLine.IndexOf( "[" ) ) > -1 && ( ( iTmp = iOpenBracket ) < iEnd ) ) iEnd = iTmp;
            if( ( iOpenParenthasis = sLine.IndexOf( "(" ) ) > -1 && ( ( iTmp = iOpenParenthasis ) < iEnd ) ) iEnd = iTmp;
            if( ( iComma = sLine.IndexOf( "," ) ) > -1 && ( ( iTmp = iComma ) < iEnd ) ) iEnd = iTmp;
            if( ( iSemicolon = sLine.IndexOf( ";" ) ) > -1 && ( ( iTmp = iSemicolon ) < iEnd ) ) iEnd = iTmp;
            if( ( iPlus = sLine.IndexOf( "+" ) ) > -1 && ( ( iTmp = iPlus ) < iEnd ) ) iEnd = iTmp;
            if( ( iMinus = sLine.IndexOf( "-" ) ) > -1 && ( ( iTmp = iMinus ) < iEnd ) ) iEnd = iTmp;

            if( iEnd == 999999999 )
            {
                int iLenTrimmedRight = sLine.TrimEnd().Length;
                iEnd = sLine.Length - iLenTrimmedRight;
            }
            return iEnd;
        }
        private int findLastPart2( string sLine )
        {
            int iEnd = 999999999;
            int iTmp = -1;
            int iSpace, iPeriod, iTab, iCloseBracket, iCloseParenthasis;
            int iOpenBracket, iOpenParenthasis, iComma, iSemicolon;
            int iPlus, iMinus;
            if( ( iSpace = sLine.IndexOf( " " ) ) > -1 && ( ( iTmp = iSpace ) < iEnd ) ) iEnd = iTmp;
            if( ( iTab = sLine.IndexOf( "\t" ) ) > -1 && ( ( iTmp = iTab ) < iEnd ) ) iEnd = iTmp;
            if( ( iPeriod = sLine.IndexOf( "." ) ) > -1 && ( ( iTmp = iPeriod ) < iEnd ) ) iEnd = iTmp;
            if( ( iCloseBracket = sLine.IndexOf( "]" ) ) > -1 && ( ( iTmp = iCloseBracket ) < iEnd ) ) iEnd = iTmp;
            if( ( iCloseParenthasis = sLine.IndexOf( ")" ) ) > -1 && ( ( iTmp = iCloseParenthasis ) < iEnd ) ) iEnd = iTmp;
            if( ( iOpenBracket = sLine.IndexOf( "[" ) ) > -1 && ( ( iTmp = iOpenBracket ) < iEnd ) ) iEnd = iTmp;
            if( ( iOpenParenthasis = sLine.IndexOf( "(" ) ) > -1 && ( ( iTmp = iOpenParenthasis ) < iEnd ) ) iEnd = iTmp;
            if( ( iComma = sLine.IndexOf( "," ) ) > -1 && ( ( iTmp = iComma ) < iEnd ) ) iEnd = iTmp;
            if( ( iSemicolon = sLine.IndexOf( ";" ) ) > -1 && ( ( iTmp = iSemicolon ) < iEnd ) ) iEnd = iTmp;
            if( ( iPlus = sLine.IndexOf( "+" ) ) > -1 && ( ( iTmp = iPlus ) < iEnd ) ) iEnd = iTmp;
            if( ( iMinus = sLine.IndexOf( "-" ) ) > -1 && ( ( iTmp = iMinus ) < iEnd ) ) iEnd = iTmp;

            if( iEnd == 999999999 )
            {
                int iLenTrimmedRight = sLine.TrimEnd().Length;
                iEnd = sLine.Length - iLenTrimmedRight;
            }
            return iEnd;
        }
        private int findLastInstance( string sLine, string sFind )
        {
            while( isInQuotes( sLine, sLine.LastIndexOf( sFind ) ) )
            {
                sLine = sLine.Substring( 0, sLine.LastIndexOf( sFind ) );
            }
            return sLine.LastIndexOf( sFind );
        }
        /// <summary>
        /// Returns the first occurrence of sFind outside double quotes whose neighbours pass a word
        /// test: each side must be the line edge or a character in delphiSeek.cSeek. A hit that
        /// fails is skipped and the search goes on after it; -1 means no accepted hit.
        /// isInQuotesLocator lower-cases the line but not sFind, so a lower-case sFind matches
        /// without regard to case.
        /// </summary>
        internal int findString( string sLine, string sFind )
        {
            int iPos = 0;
            int iPosNext = 0;
            bool b1, b2;
            b1 = false;
            b2 = false;
            while( iPos > -1 )
            {
                // Searches the rest of the line from iPos; the offset found is added back to make
                // it absolute.
                if( ( iPosNext = isInQuotesLocator( sLine.Substring( iPos ), sFind ) ) == -1 ) return -1;
                iPos = iPos + iPosNext;
                if( iPos > -1 ) //is -1 if "find" is not found
                {
                    if( iPos == 0 ) b1 = true;
                    else if( sLine.Substring( iPos-1, 1 ).IndexOfAny( delphiSeek.cSeek ) > -1 ) b1 = true;
                    if( (iPos+sFind.Length) == sLine.Length ) b2 = true;
                    else if( sLine.Substring( iPos+sFind.Length, 1 ).IndexOfAny( delphiSeek.cSeek ) > -1 ) b2 = true;
                }
                if( b1 ) if( b2 ) return iPos;
                // Moves past a rejected hit so the same one is not found again.
                iPos = iPos + sFind.Length;
                b1 = false;
                b2 = false;
            }
            return -1;
        }
        /// <summary>
        /// Returns the index just past the ')' that closes the first '(' outside double quotes,
        /// counting nesting. Example: "f(a(b)c)d" goes 1 deep, 2 deep, back to 1, then 0 at index
        /// 7, and 8 is returned. A line without both '(' and ')' gives 0; when opens remain and the
        /// locator finds neither bracket any more, the result is -1.
        /// </summary>
        internal int findMatchingParenthasis( string sLine )
        {
            int iRetVal = 0;
            int iBracket = 0;
            if( sLine.IndexOf( "(" ) > -1 && sLine.IndexOf( ")" ) > -1 )
            {
                int iBegin = isInQuotesLocator( sLine, "(" );
                int iEnd = isInQuotesLocator( sLine, ")" );
                while( iBegin > -1 || iEnd > -1 )
                {
                    if( iBegin > -1 &&  iBegin < iEnd )
                    {
                        iRetVal = iRetVal + iBegin + 1;
                        sLine = sLine.Substring( iBegin + 1 );
                        iBracket = iBracket + 1;
                    }
                    else
                    {
                        iRetVal = iRetVal + iEnd + 1;
                        sLine = sLine.Substring( iEnd + 1 );
                        iBracket = iBracket - 1;
                    }
                    if( iBracket < 1 ) break;
                    iBegin = isInQuotesLocator( sLine, "(" );
                    iEnd = isInQuotesLocator( sLine, ")" );
                }
                if( iBracket > 0 && iBegin == -1 && iEnd == -1 )
                {
                    iRetVal = -1;
                }
            }
            return iRetVal;
        }
        /// <summary>
        /// True when sFind appears as a word (findString, ignoring case) and the next '(' after it
        /// is preceded only by whitespace: "ShowMessage ('Hi')" with "ShowMessage" is true, while
        /// "ShowMessage;" is false.
        /// </summary>
        internal bool isMethodCall( string sLine, string sFind )
        {
            int iFuncCall = -1;
            int iMethod = -1;
            if( ( iFuncCall = sLine.IndexOf( "(" ) ) > -1 )
            {
                if( ( iMethod = findString( sLine.ToLower(), sFind.ToLower() ) ) > -1 )
                {
                    // With no '(' after the name, IndexOf gives -1 and iFuncCall becomes iMethod -
                    // 1, which fails the test below.
                    iFuncCall = sLine.Substring( iMethod ).IndexOf( "(" )+iMethod;
                    if( iFuncCall > iMethod && sLine.Substring( iMethod+sFind.Length, iFuncCall - ( iMethod+sFind.Length ) ).Trim().Equals( "" ) )
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        internal string fixMethodCall( string sLine, string sFind )
        {
            return fixCall( sLine, sFind, "(" );
        }
        internal string fixArrayCall( string sLine )
        {
            return fixCall( sLine, "array", "[" );
        }
        /// <summary>
        /// Removes the whitespace between sFind and the bracket after it: "array [1..5]" becomes
        /// "array[1..5]". It acts only when the first sBracket in the whole line comes after the
        /// name with only whitespace between; otherwise the line is returned as is.
        /// </summary>
        internal string fixCall( string sLine, string sFind, string sBracket )
        {
            int iFuncCall = -1;
            int iMethod = -1;
            if( ( iFuncCall = sLine.IndexOf( sBracket ) ) > -1 )
            {
                if( ( iMethod = findString( sLine.ToLower(), sFind.ToLower() ) ) > -1 )
                {
                    if( iFuncCall > iMethod && sLine.Substring( iMethod+sFind.Length, iFuncCall - ( iMethod+sFind.Length ) ).Trim().Equals( "" ) )
                    {
                        return sLine.Substring( 0, iMethod + sFind.Length ) + sLine.Substring( iFuncCall );
                    }
                }
            }
            return sLine;
        }
        internal bool isAttribute( string sLine, string sFind )
        {
            return false;
        }
        /// <summary>
        /// Walks the single-quoted spans from the left, cutting each span that ends at or before
        /// iPos and shifting iPos to match. The quote characters count as inside: in "a 'bc' d",
        /// positions 2 to 5 are inside and 6 is not. An unpaired quote covers only itself, so in "a
        /// 'bc" position 4 is outside.
        /// </summary>
        private bool isInSingleQuotes( string sLine, int iPos )
        {
            int iPos2 = 0;
            while( ( iPos2 = sLine.IndexOf("'") ) > -1 )
            {
                if( iPos < iPos2 ) return false;
                int iEnd2 = sLine.Substring( iPos2+1 ).IndexOf( "'" ) + iPos2 + 2;
                if( iEnd2 <= iPos )
                {
                    sLine = sLine.Substring( iEnd2 );
                    iPos = iPos - iEnd2;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same walk as isInSingleQuotes over double-quoted spans; a negative iPos gives false.
        /// </summary>
        private bool isInQuotes( string sLine, int iPos )
        {
            int iPos2 = 0;
            while( ( iPos2 = sLine.IndexOf("\"") ) > -1 )
            {
                if( iPos < iPos2 ) return false;
                int iEnd2 = sLine.Substring( iPos2+1 ).IndexOf( "\"" ) + iPos2 + 2;
                if( iEnd2 <= iPos )
                {
                    sLine = sLine.Substring( iEnd2 );
                    iPos = iPos - iEnd2;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the index of the first sFind outside double quotes, or -1. A hit inside quotes
        /// is skipped together with the rest of that quoted span, and iRetVal keeps the offset into
        /// the original line. Example: in x := "a(b" + f(c) the '(' at 7 is quoted, the search
        /// resumes after the closing quote at 9 and 14 is returned. The line is lower-cased for the
        /// search but sFind is not.
        /// </summary>
        internal int isInQuotesLocator( string sLine, string sFind )
        {
            int iPos = -1;
            int iRetVal = -1;
            bool bHit = false;
            do
            {
                if( ( iPos = sLine.ToLower().IndexOf( sFind ) ) > -1 )
                {
                    if( iRetVal == -1 ) iRetVal = 0;
                    iRetVal = iRetVal + iPos;
                    if( isInQuotes( sLine, iPos ) )
                    {
                        bHit = true;
                        sLine = sLine.Substring( iPos + sFind.Length );
                        iRetVal = iRetVal + sFind.Length;
                        if( sLine.IndexOf( "\"" ) > -1 )
                        {
                            iRetVal = iRetVal + sLine.IndexOf( "\"" ) + 1;
                            sLine = sLine.Substring( sLine.IndexOf( "\"" ) + 1 );
                            if( iPos >= iRetVal ) continue;
                        }

                    }
                    else 
                    {	//not in quotes
                        return iRetVal;
                    }
                }
            } while( iPos > -1 );
            // Quoted hits were found and no unquoted one followed, so the result is -1 rather than
            // the offset reached.
            if( bHit && iPos == -1 )
            {
                return -1;
            }
            return iRetVal;
        }
        /// <summary>
        /// Writes each Delphi string literal as a C# one: 'it''s' becomes "it's", and a double
        /// quote or backslash inside the literal is escaped.
        /// </summary>
        internal string convertQuotes( string sLine )
        {
            string sOut = "";
            bool bInString = false;
            for( int i=0;i<sLine.Length;i++)
            {
                // Checked before the plain quote: inside a literal, '' is one apostrophe. Outside
                // a literal, '' passes through the toggle branch twice and becomes "".
                if( sLine[i] == '\'' && bInString && i+1 < sLine.Length && sLine[i+1] == '\'' )
                {
                    sOut = sOut + "'";
                    i++;
                }
                else if( sLine[i] == '\'' )
                {
                    sOut = sOut + "\"";
                    bInString = !bInString;
                }
                else if( bInString && ( sLine[i] == '"' || sLine[i] == '\\' ) )
                {
                    // Characters that end or escape a C# string are escaped only inside a literal.
                    sOut = sOut + "\\" + sLine[i];
                }
                else
                {
                    sOut = sOut + sLine[i];
                }
            }
            return sOut;
        }
        /// <summary>
        /// Counts non-overlapping occurrences from left to right: "aaa" holds "aa" once.
        /// </summary>
        private int countHowMany( string sLine, string sFind )
        {
            int iRet = 0;
            while( sLine.IndexOf( sFind ) > -1 )
            {
                sLine = sLine.Substring( sLine.IndexOf( sFind )+sFind.Length );
                iRet++;
            }
            return iRet;
        }
        private bool checkIfInSQL( string sLine, string sFind, int iPos )
        {
            while( iPos > -1 && sLine.IndexOf( "\"" ) > -1 )
            {
                int iPos2 = sLine.IndexOf( "\"" );
                if( iPos2 > -1 && iPos > iPos2 )
                {
                    sLine = sLine.Substring( sLine.IndexOf( "\"" ) + 1 );
                    iPos = sLine.ToUpper().IndexOf( sFind );
                    int iQuotePos = sLine.IndexOf( "\"" );
                    if( iQuotePos == -1 || iPos < iQuotePos ) return false;	
                }
                else
                {
                    return true;
                }
                sLine = sLine.Substring( sLine.IndexOf( "\"" ) + 1 );
                iPos = sLine.ToUpper().IndexOf( sFind );
                iPos2 = sLine.IndexOf( "\"" );
            }
            return true;
        }
        #endregion

        #region Comment methods
        /// <summary>
        /// Comment text cut out by removeAllComments in the order found; lines without comments add
        /// an empty entry.
        /// </summary>
        private ArrayList alComments;
		/// <summary>
		/// Strips each //, { } and (* *) comment from rtbSourceCode, storing the cut text in
		/// alComments, and writes the code left over back as the new source. Lines without markers,
		/// and blank lines, are copied and add an empty entry. A comment left open pulls the
		/// following lines into the same pass through ++i, and all that is gathered that way is
		/// written as a single output line.
		/// </summary>
		private void removeAllComments()
		{
			bool bGotOpen = false;
			string sLine;
			string[,] sComments = new string[ 2,2 ] { { "{", "}" }, { "(*", "*)" } };
			int iTotalLines = rtbSourceCode.Lines.Length;
			int i = 0;
			int j=0;
            RichTextBox rtbWorkSpace = new RichTextBox();
			string sOutText = "";
			try
			{
				mainForm.lblTwirl.Visible = true;
				do
				{
					if( mainForm.bIsCanceled ) break;
					// j++ > 75 is true when j was 76, so the spinner moves on every 77th line.
					if( j++ > 75 )
					{
						j = 0;
						doTwirl();
					}
					sLine = rtbSourceCode.Lines[i];
					// && binds before ||: the line is copied when it has no marker at all, or when
					// it is blank.
					if( 
						sLine.IndexOf( "{" ) == -1 && sLine.IndexOf( "}" ) == -1 && 
						sLine.IndexOf( "(*" ) == -1 && sLine.IndexOf( "*)" ) == -1 && 
						sLine.IndexOf( "//" ) == -1 || 
						sLine.Trim().Equals( "" ) )
					{
						alComments.Add( "" );
						sOutText = sOutText + sLine + "\n";
					}
					else
					{
						try
						{
							int iFoundMore = 0;  // set below, used further down
							int iPos1, iPos2, iPos3, iEnd;
							string sCodePart, sCommentPart;
							int k, iLen;
							string sTmp = "";
							bGotOpen = false;
							do 
							{
								if( mainForm.bIsCanceled ) break;
								// A // outside single quotes is cut together with the whitespace
								// before it: "x := 1;  // note" stores "  // note" and leaves "x
								// := 1;".
								if( sLine.IndexOf( "//" ) > -1 && !isInSingleQuotes( sLine, sLine.IndexOf( "//" ) ) )
								{
									iPos1 = sLine.IndexOf( "//" );
									sCodePart = sLine.Substring( 0, iPos1 );
									iLen = sCodePart.TrimEnd().Length;
									alComments.Add( sLine.Substring( iLen ) );
									sLine = sCodePart.TrimEnd();
								}
								for( k=0;k<2;k++)
								{
									iPos1 = sLine.IndexOf( sComments[k, 0] );
									iPos2 = sLine.IndexOf( sComments[k, 1] ); //end
									if( iPos1 != -1 || iPos2 != -1 )
									{
										// When there is no close, or the first open comes after
										// the first close, a comment starts that may run on.
										// iFoundMore counts the opens after the first, plus that
										// one, minus the closes: "{ start" gives 1.
										if( iPos1 > iPos2 && !bGotOpen )
										{ //count opens
											iFoundMore = countHowMany( sLine.Substring( sLine.IndexOf( sComments[k, 0] ) + 1 ), sComments[k, 0] ) + 1; //set for later too
											iFoundMore = iFoundMore - countHowMany( sLine.Substring( sLine.IndexOf( sComments[k, 0] ) + 1 ), sComments[k, 1] ); //count closes
											bGotOpen = true;
										}
										else if( i > 0 )
										{ //count opens
											iFoundMore = iFoundMore + countHowMany( sLine, sComments[k, 0] );
											iFoundMore = iFoundMore - countHowMany( sLine, sComments[k, 1] );
											if( countHowMany( sLine, sComments[k, 1] ) > 0 )
											{
												bGotOpen = false;
											}										
										}
										//substitute out the comments
										iPos3 = 0;
										while( sLine.Substring( iPos3 ).IndexOf( sComments[k, 0] ) > -1 )
										{
											iPos3 = sLine.Substring( iPos3 ).IndexOf( sComments[k, 0] ) + iPos3;
											if( !isInSingleQuotes( sLine, sLine.Substring( iPos3 ).IndexOf( sComments[k, 0] ) + iPos3 ) )
											{
												sLine = myReplacePos( sLine, iPos3, sComments[k, 0], "/*" );
											}
											iPos3 = iPos3 + 2;
										}							
										//substitute out the comments
										iPos3 = 0;
										while( sLine.Substring( iPos3 ).IndexOf( sComments[k, 1] ) > -1 )
										{
											iPos3 = sLine.Substring( iPos3 ).IndexOf( sComments[k, 1] ) + iPos3;
											if( !isInSingleQuotes( sLine, sLine.Substring( iPos3 ).IndexOf( sComments[k, 1] ) + iPos3 ) )
											{
												sLine = myReplacePos( sLine, iPos3, sComments[k, 1], "*/" );
											}
											iPos3 = iPos3 + 2;
										}							
									}
								}
								sTmp = sLine;
								while( sTmp.IndexOf( "/*" ) > -1 || sTmp.IndexOf( "*/" ) > -1 || bGotOpen )
								{
									if( mainForm.bIsCanceled ) break;
									iPos1 = sTmp.IndexOf( "/*" );
									iEnd = sTmp.LastIndexOf( "*/" );
									if( iPos1 > -1 )
									{
										if( iEnd > iPos1 )
										{
											sCodePart = sTmp.Substring( 0, iPos1 );
											iLen = sCodePart.TrimEnd().Length;
											alComments.Add( sTmp.Substring( iLen, iEnd - iLen + 2 ) );
											sTmp = sTmp.Substring( 0, iLen ) + sTmp.Substring( iEnd+2 );
										}
										else if( iEnd == -1 ) //has no close
										{
											alComments.Add( sTmp.Substring( iPos1 ) );
											sTmp = sTmp.Substring( 0, iPos1 );
										}
									}
									if( iEnd > -1 )
									{
										// A close with no open before it ends a comment begun on
										// an earlier line; everything up to it is stored.
										if( iPos1 == -1 || iEnd < iPos1 )
										{
											alComments.Add( sTmp.Substring( 0, iEnd+2 ) );
											sTmp = sTmp.Substring( iEnd+2 );
											continue;
										}
									}
									// Still inside a comment: the rest of the line is stored with
									// "\r" and none of it stays as code.
									if( bGotOpen )
									{
										alComments.Add( sTmp + "\r" );
										sTmp = "";
										break;
									}
								}
								sLine = sTmp;
								// When no opens are left unclosed, the open state is dropped so
								// the next line is not pulled in.
								if( iFoundMore < 1 ) //might have already gotten 'them' in the loop above.
								{
									if( bGotOpen )
									{
										bGotOpen = false;
									}
								}
								 if( bGotOpen ) 
								{
									// Advancing i here makes the outer loop skip the line pulled
									// into this pass.
									sLine = rtbSourceCode.Lines[++i];	//max will break the loop.
								}
							} while( bGotOpen && i < iTotalLines );
						}
						catch( Exception ex )
						{
							// An error in one line is shown only in development mode; the text
							// reached so far is still written below.
							if( mainForm.bDoingDevelopment ) MessageBox.Show( "Error reading set comments: " + ex.Message + "\r    Line: " + sLine + "\r    Line # " + i );
						}
						sOutText = sOutText + sLine + "\n";
					}
				} while( ++i < iTotalLines );
			}
			catch( Exception ex )
			{
				if( mainForm.bDoingDevelopment ) MessageBox.Show( "Error Storing Comments: " + ex.Message );
			}
			finally
			{
				// Runs after a cancel or error too, so rtbSourceCode receives the text processed
				// so far; the final "\n" is cut off, and lines are joined with "\n" alone.
				rtbSourceCode.Text = sOutText.Substring( 0, sOutText.Length - 1 );
				mainForm.lblTwirl.Visible = false;
				Application.DoEvents();
			}
		}
		/// <summary>
		/// Turns the Delphi comment markers { } and (* *) that stand outside single-quoted strings
		/// into C#'s /* */.
		/// </summary>
		internal string setComment( string sLine )
		{
			string[,] sComments = new string[ 4,2 ] { { "{", "/*" }, { "}", "*/" }, { "(*", "/*" }, { "*)", "*/" } };
			for( int k=0;k<4;k++)
			{
				int iPos = sLine.IndexOf( sComments[k, 0] );
				while( iPos > -1 )
				{
					if( !isInSingleQuotes( sLine, iPos ) )
					{
						sLine = myReplacePos( sLine, iPos, sComments[k, 0], sComments[k, 1] );
					}
					// Searching from iPos + 1 moves past a marker left in place inside quotes, so
					// the loop ends.
					iPos = sLine.IndexOf( sComments[k, 0], iPos + 1 );
				}
			}
			return sLine;
		}
		private void putBackComments()
		{
			if( alComments.Count > 0 )
			{
				int iEnd = mainForm.rtbCode.Lines.Length;
				int iEnd1 = alComments.Count;
				for( int j=0;j<iEnd1 && j<iEnd;j++)
				{
					mainForm.rtbCode.Lines[j] = alComments[j].ToString();
				}
				// Emptying the list keeps this unit's stored comments out of the next unit.
				alComments.Clear();
			}
		}
		/// <summary>
		/// Advances the spinner label and pumps messages so the window repaints during the long
		/// comment pass. Counting from 0, calls show "--", "\", "|" and then start over.
		/// </summary>
		private void doTwirl()
		{
			iTwirl++;
			if( iTwirl == 0 ) mainForm.lblTwirl.Text = "/";
			else if( iTwirl == 1 ) mainForm.lblTwirl.Text = "--";
			else if( iTwirl == 2 ) mainForm.lblTwirl.Text = "\\";
			else {mainForm.lblTwirl.Text = "|";iTwirl = 0;}
			Application.DoEvents();
		}
        #endregion

        #region Interface section methods
        /// <summary>
        /// Splits the interface text at each ';' and dispatches each statement by its leading
        /// keyword. Statements without a keyword keep the type of the previous section, so every
        /// entry in a var or const block is handled as that block. The loop ends on a statement
        /// starting with "implementation;", or when the text is used up.
        /// </summary>
        private string InterfaceMethod(string sTopSection)
        {
            bool bIsEnd = false;
            string sFinalOutput = "";
            string sNextMatch = "";
            // Positions 0 to 6 of this array are the case numbers in the switch below.
            string[] sNextStart = {"uses","const","var","type","function","procedure","implementation;"};
            // iLast keeps the last keyword matched across statements; before the first match it is
            // -1, no case runs and the statement is added unchanged.
            int iLast=-1;
            //remove interface
            sTopSection = myReplace(sTopSection, "interface", "");
            // Gives the last statement a terminator too.
            sTopSection = sTopSection + ";"; //add our terminator
            do
            {
                //get the string to the next terminator

                getSection mySection = new getSection();

                sNextMatch = mySection.grabber("", ";", sTopSection);
                // The text grabber consumed, through iEndIndex, is dropped from sTopSection before
                // the next statement.
                sTopSection = sTopSection.Substring(mySection.iEndIndex+1);
                //get the section type
                for (int i = 0; i < sNextStart.Length; i++)
                {
                    if (sNextMatch.Trim().ToLower().StartsWith(sNextStart[i]))
                    {
                        iLast = i;
                        // The keyword is cut off: "var x: Integer" leaves " x: Integer" for the
                        // converter.
                        sNextMatch = sNextMatch.Trim().Substring(sNextStart[iLast].Length);
                        break;
                    }
                }
                switch (iLast)
                {
                    case 0: //uses
                        // The uses converter records project units in alCurFilesUses and returns
                        // "", so the clause adds no output.
                        sNextMatch = ConvertUseLine(sNextMatch);
                        break;
                    case 1:  //const
                        sNextMatch = ConvertConstLine(sNextMatch);
                        break;
                    case 2:  //var
                        ConvertVarLine(sNextMatch);
                        break;
                    case 3:  //type
                        // A type statement with a record, class or similar body is extended
                        // through the first "end;" in the rest of the text, which is then taken
                        // out of sTopSection. With endpos -1, Substring(0, 0) adds nothing and
                        // sTopSection stays as it was.
                        int endpos = GetNextType(sNextMatch, sTopSection);
                        sNextMatch = sNextMatch + sTopSection.Substring(0, endpos + 1);
                        sTopSection = sTopSection.Substring(endpos + 1);
                        sNextMatch = ConvertTypeLine(sNextMatch);
                        break;
                    case 4:  //function
                        sNextMatch = ConvertFunctLine(sNextMatch);
                        break;
                    case 5:  //procedure
                        sNextMatch = ConvertProcLine(sNextMatch);
                        break;
                    case 6:  //implementation
                        bIsEnd = true;
                        break;
                }
                sFinalOutput = sFinalOutput + sNextMatch;
            }
            while (!bIsEnd && sTopSection.Length > 0);
            return sFinalOutput;
        }
        /// <summary>
        /// Matches each comma-separated name of the uses clause, trimmed and without regard to
        /// case, against the module names in aListOfFiles, and adds each match in its own spelling
        /// to alCurFilesUses. Example: "Unit1, SysUtils" with Unit1 in the project adds "Unit1"
        /// only.
        /// </summary>
        private string ConvertUseLine(string sUseLine)
        {
            string filename = "";
            string usesvar = "";
            // Removing ';' before the split keeps it off the last name.
            sUseLine = myReplace(sUseLine, ";", "");
            string[] strarr = sUseLine.Split(',');
            for (int counter = 0; counter < aListOfFiles.Count; counter++)
            {
                filename = (string)aListOfFiles[counter];
                filename = filename.ToLower().Substring(0, filename.IndexOf(';'));
                for (int counter2 = 0; counter2 < strarr.Length; counter2++)
                {
                    usesvar = strarr[counter2].Trim();
                    usesvar = usesvar.ToLower();
                    if (filename.Equals(usesvar))
                    {
                        alCurFilesUses.Add(strarr[counter2].Trim());
                    }
                }
            }

            return "";
        }
        private string ConvertConstLine(string sConstLine)
        {
            string[] ConstVars = { "integer", "char", "string" };
            string[] strdelim = { " ", "\t", "\r", "\n", ":", "=" };
            string[] oneline = sConstLine.Split(strdelim, StringSplitOptions.RemoveEmptyEntries);
            string constname = oneline[0];
            for (int ConstVarsCounter = 0; ConstVarsCounter < ConstVars.Length; ConstVarsCounter++)
            {
                if (oneline[1].ToLower().Equals(ConstVars[ConstVarsCounter]))
                {
                    break;
                }
            }
            return sConstLine;
        }
        private string ConvertVarLine(string sVarLine)
        {
            return sVarLine;
        }
        /// <summary>
        /// Returns the index in sTopSection of the ';' that closes the type's body, or -1 when the
        /// statement has no body to extend. record, object, interface and dispinterface have one; a
        /// class has one unless nothing but ';', or '(' ... ')' then ';', follows the word.
        /// Example: with "  x: Integer; end;" left, "end;" is at 14 and 17 is returned.
        /// </summary>
        private int GetNextType(string sLine, string sTopSection)
        {
            string[] typesectiontype = { "record", "object", "interface", "dispinterface", "class" };
            int type = -1;
            int endpos = -1;
            bool containsend = false;

            for (int i = 0; i < typesectiontype.Length; i++)
            {
                // The first of the five names, in array order, that findString accepts as a word
                // decides.
                if (findString(sLine.ToLower(), typesectiontype[i]) > -1)
                {
                    type = i;
                    break;
                }
            }
            if (type == -1)
            {
                containsend = false;
            }
            else if (type < 4)
            {
                containsend = true;
            }
            else
            {
                // Looks at what follows the first "class": "TFoo = class;" and "TFoo =
                // class(TForm);" have no body, while "TFoo = class(TForm)" followed by members has
                // one.
                int classpos = sLine.ToLower().IndexOf("class") + 5;
                string classdec = sLine.Substring(classpos);
                classdec = classdec.TrimStart();
                if (classdec.StartsWith(";"))
                {
                    containsend = false;
                }
                else if (!classdec.StartsWith("("))
                {
                    containsend = true;
                }
                else
                {
                    classdec = classdec.Substring(classdec.IndexOf(")") + 1);
                    if (classdec.TrimStart().StartsWith(";"))
                    {
                        containsend = false;
                    }
                    else
                    {
                        containsend = true;
                    }
                }
            }
            // The first "end;" in the remaining text is used, matched without regard to case.
            if (containsend && sTopSection.ToLower().IndexOf("end;") > -1)
            {
                endpos = sTopSection.ToLower().IndexOf("end;") + 3;
            }
            else
            {
                endpos = -1;
            }
            return endpos;
        }
        private string ConvertTypeLine(string sTypeLine)
        {
            return sTypeLine;
        }
        private string ConvertFunctLine(string sFunctLine)
        {
            return sFunctLine;
        }
        private string ConvertProcLine(string sProcLine)
        {
            return sProcLine;
        }
        #endregion
    }
}
