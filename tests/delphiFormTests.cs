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
			string sPath = Path.Combine( testRunner.writeFiles( "Form1.dfm", sDfm ), "Form1.dfm" );
			string sResult = "";
			alMessages.AddRange( testRunner.runClosingBoxes( delegate()
			{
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
				sDfm = sDfm + "  object Label" + i + ": TLabel\r\n    Left = 8\r\n    Top = " + ( i * 16 ) + "\r\n  end\r\n";
			}
			ArrayList alMessages = new ArrayList();
			string sForm = parse( sDfm + "end\r\n", alMessages );

			Assert.Empty( alMessages );
			Assert.Contains( "this.Label7.Location = new System.Drawing.Point(8, 112);", sForm );
			Assert.Contains( "this.Label8 = new System.Windows.Forms.Label();", sForm );
			Assert.DoesNotContain( "this.Label8.Name", sForm );
			Assert.DoesNotContain( "Label9", sForm );
		}

		[Fact]
		public void placesTheFormAtItsLeftAndTop()
		{
			Assert.Contains( "this.Location = new System.Drawing.Point(192, 107);", parse( sDataForm, new ArrayList() ) );
		}

		[Fact]
		public void translatesColours()
		{
			string sForm = parse( sDataForm, new ArrayList() );

			Assert.Contains( "this.Label1.ForeColor = System.Drawing.Color.Red;", sForm );
			Assert.Contains( "this.Label1.BackColor = System.Drawing.Color.Yellow;", sForm );
			Assert.Contains( "this.Label2.ForeColor = System.Drawing.Color.Green;", sForm );
		}

		[Fact]
		public void placesRadioButtonsWithNumbers()
		{
			string sForm = parse( sDataForm, new ArrayList() );

			Assert.Contains( "this.cbYes.Left = 12;", sForm );
			Assert.Contains( "this.cbNo.Top = 38;", sForm );
		}

		[Fact]
		public void declaresAQueryAndFillsItFromItsSql()
		{
			ArrayList alMessages = new ArrayList();
			string sForm = parse( sDataForm, alMessages );

			Assert.Empty( alMessages );
			Assert.Contains( "internal System.Windows.Forms.BindingSource Query1;", sForm );
			Assert.Contains( "this.Query1 = new System.Windows.Forms.BindingSource(this.components);", sForm );
			Assert.Contains( "Query1.DataSource = dbConn.GetData(\"select * from Customers\");", sForm );
		}

		[Fact]
		public void bindsAGridToTheQueryOfItsDataSource()
		{
			string sForm = parse( sDataForm, new ArrayList() );

			Assert.Contains( "DBGrid1.DataSource = Query1.DataSource;", sForm );
			Assert.DoesNotContain( "DataSource1", sForm );
		}
	}
}
