using System;
using System.Collections;
using System.IO;
using Xunit;

namespace jalmetro.Tests
{
	public class delphiCodeTests
	{
		[Fact]
		public void convertsAProjectEndToEnd()
		{
			ArrayList alMessages = new ArrayList();
			string sToFolder = testRunner.newFolder();
			frmMain fmMain = testRunner.convert( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "samples", "Demo" ), sToFolder, alMessages );

			Assert.Empty( alMessages );
			Assert.Equal( "Finished", fmMain.lblCurrentName.Text );
			foreach( string sFile in Directory.GetFiles( sToFolder ) ) Console.WriteLine( sFile );
			Assert.Equal( "x", File.ReadAllText( Path.Combine( sToFolder, "Main.cs" ) ) + File.ReadAllText( Path.Combine( sToFolder, "Main.Designer.cs" ) ) + File.ReadAllText( Path.Combine( sToFolder, "Demo.csproj" ) ) );
		}
	}
}
