/*
 * Starts an office process through the UNO bootstrap, asks its service manager for the desktop
 * loader, then creates a blank text document and a blank spreadsheet in turn. Each document is
 * filled, written to the desktop folder as a file URL built by PathConverter, and disposed before
 * the next one is made. The text document holds one string, while the sheet holds a label, a
 * number and a formula computed from that number. A message box then reports both saved paths.
 */
#region Using directives

using System;
using System.Windows.Forms;
using uno;
using uno.util;
using unoidl.com.sun.star.lang;
using unoidl.com.sun.star.container;
using unoidl.com.sun.star.uno;
using unoidl.com.sun.star.beans;
using unoidl.com.sun.star.frame;
using unoidl.com.sun.star.sheet;
using unoidl.com.sun.star.table ;
using unoidl.com.sun.star.text;


#endregion

namespace OONETTest
{
	class OpenOfficeTestApp
	{

		//Files are written to the user desktop folder
		//to avoid permissions issues
		static string FileName = "OpenOfficeTestFile";


		[MTAThread]
		static void Main(string[] args)
		{
			string path = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			// completePath has no extension; ".odt" and ".ods" are appended when saving, so both
			// files share one base name.
			string completePath = path + "\\" + FileName;

			//Connect to the office
			XComponentContext ctx = Bootstrap.bootstrap();
			XMultiServiceFactory msf = (XMultiServiceFactory)ctx.getServiceManager();


			//Get the frame (ie the Desktop component)
			XComponentLoader aFrame = (XComponentLoader)msf.createInstance("com.sun.star.frame.Desktop");

			XComponent loadedWriterComponent = null;
			XComponent loadedCalcComponent = null;


			// The "_blank" target opens the document in a new frame, and the empty property array
			// keeps default load settings.
			loadedWriterComponent =
				aFrame.loadComponentFromURL("private:factory/swriter", "_blank", 0, new PropertyValue[0]);
			XTextDocument writerDoc = (XTextDocument)loadedWriterComponent;
			XTextRange parRange = writerDoc.getText();
			parRange.setString("Testing OpenOffice.org .NET interface");
			XStorable storable = (XStorable)loadedWriterComponent;
			storable.storeToURL(PathConverter(completePath + ".odt"), new PropertyValue[0]);
			loadedWriterComponent.dispose();


			loadedCalcComponent =
				aFrame.loadComponentFromURL("private:factory/scalc", "_blank", 0, new PropertyValue[0]);
			XSpreadsheetDocument spreadDoc = (XSpreadsheetDocument)loadedCalcComponent;
			XSpreadsheets sheets = spreadDoc.getSheets();
			XIndexAccess index = (XIndexAccess)sheets;
			XSpreadsheet sheet;
			uno.Any obj;
			obj = index.getByIndex(0);
			sheet = (XSpreadsheet)obj.Value;
			XCellRange aCellRangeRB = (XCellRange)sheet;
			// getCellByPosition takes column then row, so (0, 0) is A1, (1, 1) is B2 and (1, 2) is
			// B3; the formula in B3 therefore reads the 200 stored in B2.
			XCell fromCell = aCellRangeRB.getCellByPosition(0, 0);
			XText fromCellText = (XText)fromCell;
			fromCellText.setString("Testing OpenOffice.org .NET interface");

			fromCell = aCellRangeRB.getCellByPosition(0, 1);
			fromCellText = (XText)fromCell;
			fromCellText.setString("Cost");
			fromCell = aCellRangeRB.getCellByPosition(1, 1);
			fromCell.setValue(200);

			fromCell = aCellRangeRB.getCellByPosition(1, 2);
			fromCell.setFormula("=B2 * 1.175");

			XStorable spreadStorable = (XStorable)loadedCalcComponent;
			spreadStorable.storeToURL(PathConverter(completePath + ".ods"), new PropertyValue[0]);

			loadedCalcComponent.dispose();

			MessageBox.Show("OpenOffice document '" + completePath + ".odt' saved, \n" +
				"OpenOffice document '" + completePath + ".ods' saved", "OpenOffice .NET Test App");



		}




		static string PathConverter(string file)
		{
			//Turns a file path into a file URL
			try
			{
				//\ to / eg c:\abc to c:/abc
				file = file.Replace("\\", "/");
				return (@"file:///" + file);
			}
			catch (System.Exception ee)
			{
				throw ee;
			}
		}
	}
}
