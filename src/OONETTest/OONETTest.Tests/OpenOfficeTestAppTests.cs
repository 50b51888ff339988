/*
 * Runs the OONETTest program in-process with XDG_DESKTOP_DIR set to a fresh temporary directory,
 * then checks the caption of the box it showed and the text of the two files it saved there.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace OONETTest.Tests
{
	public class OpenOfficeTestAppTests
	{
		[Fact]
		public void RunStoresBothDocumentsAndShowsTheBox()
		{
			string desktop = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
			string caption = null;
			// Each tick reads and closes the first open form, so the blocking box returns and
			// ExecuteAssemblyByName can finish.
			Timer timer = new Timer { Enabled = true };
			timer.Tick += (sender, e) =>
			{
				caption = Application.OpenForms[0].Text;
				Application.OpenForms[0].Close();
			};

			AppDomain.CurrentDomain.ExecuteAssemblyByName("OONETTest");

			string file = Path.Combine(desktop, "OpenOfficeTestFile");
			Assert.Equal("OpenOffice .NET Test App", caption);
			Assert.Equal("Testing OpenOffice.org .NET interface", File.ReadAllText(file + ".odt"));
			Assert.Equal("Testing OpenOffice.org .NET interface\nCost\t200\n\t=B2 * 1.175", File.ReadAllText(file + ".ods"));
		}
	}
}
