/*
 * Feeds .dfm text to delphiForm.parseForm and checks the WinForms designer and constructor lines
 * it produces. Each test builds a form, either the shared sDataForm or one assembled by form()
 * from object blocks. It runs that form through parse, which writes it to a temp file and converts
 * it on testRunner's window thread with a fresh frmMain. parse returns the output and gathers any
 * message-box texts. The assertions then look for exact generated lines, their counts or their
 * order.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

namespace jalmetro.Tests
{
	public class delphiFormTests
	{
		/// <summary>
		/// A form with a position, colours, a radio group, a query, its data source and a grid.
		/// </summary>
		private const string sDataForm = "object Form1: TForm1\r\n  Left = 192\r\n  Top = 107\r\n  Caption = 'Data'\r\n" +
			"  object Label1: TLabel\r\n    Left = 8\r\n    Top = 8\r\n    Caption = 'Red'\r\n    Color = clYellow\r\n    Font.Color = clRed\r\n  end\r\n" +
			"  object Label2: TLabel\r\n    Left = 8\r\n    Top = 24\r\n    Font.Color = clGreen\r\n  end\r\n" +
			"  object RadioGroup1: TRadioGroup\r\n    Left = 8\r\n    Top = 40\r\n    Caption = 'Pick'\r\n    Items.Strings = (\r\n      'Yes'\r\n      'No')\r\n  end\r\n" +
			"  object Query1: TQuery\r\n    SQL.Strings = (\r\n      'select * from Customers')\r\n    Left = 200\r\n    Top = 8\r\n  end\r\n" +
			"  object DataSource1: TDataSource\r\n    DataSet = Query1\r\n    Left = 232\r\n    Top = 8\r\n  end\r\n" +
			"  object DBGrid1: TDBGrid\r\n    Left = 8\r\n    Top = 120\r\n    DataSource = DataSource1\r\n  end\r\nend\r\n";

		/// <summary>
		/// Converts the .dfm text as createForm does, with the bars sized as getContents sizes
		/// them; returns the designer body followed by the constructor lines.
		/// </summary>
		private static string parse( string sDfm, ArrayList alMessages )
		{
			// writeFiles returns the folder, while parseForm needs the path of the file inside it.
			string sPath = Path.Combine( testRunner.writeFiles( "Form1.dfm", sDfm ), "Form1.dfm" );
			string sResult = "";
			alMessages.AddRange( testRunner.runClosingBoxes( delegate()
			{
				// A fresh frmMain starts sDeclarations empty and leaves bDoingDevelopment false,
				// so delphiForm's per-form object limit applies.
				frmMain fmMain = new frmMain();
				fmMain.pbThis.Maximum = sDfm.Length;
				fmMain.pbAll.Maximum = sDfm.Length;
				sResult = new delphiForm( fmMain, new delphiCode() ).parseForm( sPath, "" ) + fmMain.sDeclarations;
			} ) );
			return sResult;
		}

		[Fact]
		public void convertsOnlyTheFirstSevenObjectsInFull()
		{
			string sDfm = "object Form1: TForm1\r\n  Caption = 'Many'\r\n";
			for( int i=1;i<=9;i++ )
			{
				// Label i sits at Top i*16, so Label7 is at 112.
				sDfm = sDfm + "  object Label" + i + ": TLabel\r\n    Left = 8\r\n    Top = " + ( i * 16 ) + "\r\n  end\r\n";
			}
			ArrayList alMessages = new ArrayList();
			string sForm = parse( sDfm + "end\r\n", alMessages );

			// With the limit in force, Label7 still gets its full lines, Label8 is only created
			// with no Name line, and Label9 does not appear at all. No message box is shown for
			// the cut.
			Assert.Empty( alMessages );
			Assert.Contains( "this.Label7.Location = new System.Drawing.Point(8, 112);", sForm );
			Assert.Contains( "this.Label8 = new System.Windows.Forms.Label();", sForm );
			Assert.DoesNotContain( "this.Label8.Name", sForm );
			Assert.DoesNotContain( "Label9", sForm );
		}

		[Fact]
		public void placesTheFormAtItsLeftAndTop()
		{
			// The form's Left 192 and Top 107 become its Location.
			Assert.Contains( "this.Location = new System.Drawing.Point(192, 107);", parse( sDataForm, new ArrayList() ) );
		}

		[Fact]
		public void translatesColours()
		{
			string sForm = parse( sDataForm, new ArrayList() );

			// Font.Color maps to ForeColor and Color to BackColor, with the cl prefix dropped:
			// clRed gives Red and clYellow gives Yellow.
			Assert.Contains( "this.Label1.ForeColor = System.Drawing.Color.Red;", sForm );
			Assert.Contains( "this.Label1.BackColor = System.Drawing.Color.Yellow;", sForm );
			Assert.Contains( "this.Label2.ForeColor = System.Drawing.Color.Green;", sForm );
		}

		[Fact]
		public void placesRadioButtonsWithNumbers()
		{
			string sForm = parse( sDataForm, new ArrayList() );

			// Each item of RadioGroup1 becomes a button named cb plus its text. The test pins
			// cbYes's Left at 12 and cbNo's Top at 38.
			Assert.Contains( "this.cbYes.Left = 12;", sForm );
			Assert.Contains( "this.cbNo.Top = 38;", sForm );
		}

		[Fact]
		public void declaresAQueryAndFillsItFromItsSql()
		{
			ArrayList alMessages = new ArrayList();
			string sForm = parse( sDataForm, alMessages );

			Assert.Empty( alMessages );
			// A TQuery becomes a BindingSource field created with this.components. Its SQL.Strings
			// text goes into the constructor lines as a dbConnection.GetData call, which runs the
			// text unchanged.
			Assert.Contains( "internal System.Windows.Forms.BindingSource Query1;", sForm );
			Assert.Contains( "this.Query1 = new System.Windows.Forms.BindingSource(this.components);", sForm );
			Assert.Contains( "Query1.DataSource = dbConn.GetData(\"select * from Customers\");", sForm );
		}

		[Fact]
		public void bindsAGridToTheQueryOfItsDataSource()
		{
			string sForm = parse( sDataForm, new ArrayList() );

			// DBGrid1 names DataSource1, whose DataSet is Query1, so the grid binds straight to
			// the query and DataSource1 is left out of the output.
			Assert.Contains( "DBGrid1.DataSource = Query1.DataSource;", sForm );
			Assert.DoesNotContain( "DataSource1", sForm );
		}

		/// <summary>
		/// The form of the given objects, each a block of dfm lines.
		/// </summary>
		private static string form( params string[] aObjects )
		{
			// The blocks are joined in the order given, between a header with a Caption and the
			// form's closing end.
			return "object Form1: TForm1\r\n  Caption = 'Form'\r\n" + string.Join( "", aObjects ) + "end\r\n";
		}

		[Fact]
		public void addsMenuItemsToTheirMenusAndNotToControls()
		{
			ArrayList alMessages = new ArrayList();
			string sForm = parse( form( "  object MainMenu1: TMainMenu\r\n    object File1: TMenuItem\r\n      Caption = '&File'\r\n" +
				"      object Open1: TMenuItem\r\n        Caption = '&Open'\r\n      end\r\n      object N1: TMenuItem\r\n        Caption = '-'\r\n      end\r\n" +
				"      object Exit1: TMenuItem\r\n        Caption = 'E&xit'\r\n      end\r\n    end\r\n" +
				"    object Help1: TMenuItem\r\n      Caption = '&Help'\r\n    end\r\n  end\r\n" ), alMessages );

			Assert.Empty( alMessages );
			// Items nest by their dfm depth. File1 takes Open1, the separator N1 and Exit1 in
			// order, while MainMenu1 takes only its direct children, File1 and Help1.
			Assert.Contains( "this.File1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {this.Open1, this.N1, this.Exit1});", sForm );
			Assert.Contains( "this.MainMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.File1, this.Help1});", sForm );
			Assert.Contains( "this.Controls.Add(this.MainMenu1);", sForm );
			// Splitting on "Controls.Add(" gives one more piece than there are matches, so exactly
			// one call exists, the menu's own; no menu item is added as a control.
			Assert.Equal( 1, sForm.Split( new string[] { "Controls.Add(" }, StringSplitOptions.None ).Length - 1 );
		}

		[Fact]
		public void closesAMenuSoTheNextControlsAndMenuStandApart()
		{
			string sForm = parse( form( "  object MainMenu1: TMainMenu\r\n    object File1: TMenuItem\r\n      Caption = '&File'\r\n    end\r\n  end\r\n",
				"  object Panel1: TPanel\r\n    Left = 8\r\n    Top = 8\r\n    object Label1: TLabel\r\n      Left = 4\r\n      Top = 4\r\n    end\r\n  end\r\n",
				"  object Button1: TButton\r\n    Left = 8\r\n    Top = 150\r\n  end\r\n",
				"  object PopupMenu1: TPopupMenu\r\n    object Copy1: TMenuItem\r\n      Caption = 'Copy'\r\n    end\r\n  end\r\n" ), new ArrayList() );

			// Two Items.AddRange calls, one per menu, show that MainMenu1 closed at its end.
			// Panel1 and Button1 stay controls, Label1 goes into Panel1, and Copy1 belongs to
			// PopupMenu1 only.
			Assert.Equal( 2, sForm.Split( new string[] { "Items.AddRange(" }, StringSplitOptions.None ).Length - 1 );
			Assert.Contains( "this.MainMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.File1});", sForm );
			Assert.Contains( "this.PopupMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.Copy1});", sForm );
			Assert.Contains( "this.Panel1.Controls.Add(this.Label1);", sForm );
			Assert.Contains( "this.Controls.Add(this.Button1);", sForm );
		}

		[Fact]
		public void parentsABevelToTheForm()
		{
			// The bevel covers 8 to 208 across and 8 to 58 down. Button1 at (8, 80) lies below it,
			// and both must be added to the form itself.
			string sForm = parse( form( "  object Bevel1: TBevel\r\n    Left = 8\r\n    Top = 8\r\n    Width = 200\r\n    Height = 50\r\n  end\r\n",
				"  object Button1: TButton\r\n    Left = 8\r\n    Top = 80\r\n  end\r\n" ), new ArrayList() );

			Assert.Contains( "this.Controls.Add(this.Bevel1);", sForm );
			Assert.Contains( "this.Controls.Add(this.Button1);", sForm );
		}

		[Fact]
		public void readsAnItemListAndSqlUpToTheirClosingLines()
		{
			// Each multi-line value ends on the line with its closing parenthesis. ComboBox1's
			// list ends at 'Green'), and Query1's SQL ends at 'where Id = :Id'), with a ParamData
			// block after it that must not join the SQL.
			string sForm = parse( form( "  object Panel1: TPanel\r\n    Left = 8\r\n    Top = 8\r\n" +
				"    object ComboBox1: TComboBox\r\n      Left = 8\r\n      Top = 8\r\n      Items.Strings = (\r\n        'Red'\r\n        'Green')\r\n    end\r\n  end\r\n",
				"  object Button1: TButton\r\n    Left = 8\r\n    Top = 80\r\n  end\r\n",
				"  object Query1: TQuery\r\n    SQL.Strings = (\r\n      'select * from Customers'\r\n      'where Id = :Id')\r\n" +
				"    ParamData = <\r\n      item\r\n        Name = 'Id'\r\n      end>\r\n    Left = 200\r\n    Top = 8\r\n  end\r\n" ), new ArrayList() );

			Assert.Contains( "this.Panel1.Controls.Add(this.ComboBox1);", sForm );
			// Button1 follows the panel's end, so it must still be parented to the form.
			Assert.Contains( "this.Controls.Add(this.Button1);", sForm );
			// The two SQL lines are joined with one space.
			Assert.Contains( "Query1.DataSource = dbConn.GetData(\"select * from Customers where Id = :Id\");", sForm );
		}

		[Fact]
		public void writesTheFormsMouseHandlersAndAChildsBorder()
		{
			string sForm = parse( "object Form1: TForm1\r\n  Caption = 'Form'\r\n  OnMouseMove = FormMouseMove\r\n  OnMouseUp = FormMouseUp\r\n" +
				"  object Panel1: TPanel\r\n    Left = 8\r\n    Top = 8\r\n    BorderStyle = bsSingle\r\n  end\r\nend\r\n", new ArrayList() );

			// The form's OnMouseMove and OnMouseUp become MouseEventHandler lines on this.
			Assert.Contains( "this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMouseUp);", sForm );
			Assert.Contains( "this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMouseMove);", sForm );
			// The panel's bsSingle becomes FixedSingle on the panel, and no FormBorderStyle line
			// is written, so the child's border never reaches the form.
			Assert.Contains( "this.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;", sForm );
			Assert.DoesNotContain( "FormBorderStyle", sForm );
		}

		[Fact]
		public void createsThePrinterDialogBeforeUsingIt()
		{
			string sForm = parse( form( "  object PrinterSetupDialog1: TPrinterSetupDialog\r\n  end\r\n" ), new ArrayList() );
			int iCreated = sForm.IndexOf( "this.PrinterSetupDialog1 = new System.Windows.Forms.PrintDialog();" );

			// InRange from 0 fails both when the creation line is missing, where IndexOf gives -1,
			// and when it comes after the UseEXDialog line.
			Assert.InRange( iCreated, 0, sForm.IndexOf( "this.PrinterSetupDialog1.UseEXDialog = true;" ) );
		}
	}
}
