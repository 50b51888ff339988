// Stand-in for the OpenOffice.org CLI-UNO assemblies and the office.
using System.Collections.Generic;
using System.Linq;
using unoidl.com.sun.star.beans;
using unoidl.com.sun.star.container;
using unoidl.com.sun.star.frame;
using unoidl.com.sun.star.lang;
using unoidl.com.sun.star.sheet;
using unoidl.com.sun.star.table;
using unoidl.com.sun.star.text;
using unoidl.com.sun.star.uno;

namespace uno
{
	public struct Any { public object Value; }
}

namespace uno.util
{
	public class Bootstrap
	{
		/// <summary>
		/// Hands back an in-process object that also acts as service manager and desktop, where the
		/// real bootstrap starts or connects to an office process.
		/// </summary>
		public static XComponentContext bootstrap() { return new Office(); }
	}

	class Office : XComponentContext, XMultiServiceFactory, XComponentLoader
	{
		public XMultiServiceFactory getServiceManager() { return this; }
		public object createInstance(string service) { return service == "com.sun.star.frame.Desktop" ? this : null; }

		public XComponent loadComponentFromURL(string url, string target, int flags, PropertyValue[] arguments)
		{
			if (url == "private:factory/swriter")
				return new TextDocument();
			return url == "private:factory/scalc" ? new SpreadsheetDocument() : null;
		}
	}

	class Text : XText, XCell
	{
		public string Content = "";
		public void setString(string text) { Content = text; }
		public void setValue(double value) { Content = value.ToString(); }
		public void setFormula(string formula) { Content = formula; }
	}

	abstract class Document : XComponent, XStorable
	{
		public void dispose() { }
		public void storeToURL(string url, PropertyValue[] arguments) { System.IO.File.WriteAllText(url.Substring("file:///".Length), ToString()); }
	}

	class TextDocument : Document, XTextDocument
	{
		Text text = new Text();
		public XText getText() { return text; }
		public override string ToString() { return text.Content; }
	}

	class SpreadsheetDocument : Document, XSpreadsheetDocument, XSpreadsheets, XIndexAccess
	{
		Sheet[] sheets = { new Sheet() };
		public XSpreadsheets getSheets() { return this; }
		public Any getByIndex(int index) { return new Any { Value = sheets[index] }; }
		public override string ToString() { return string.Join("\n", sheets[0].Rows.Select(r => string.Join("\t", r.Select(c => c.Content)))); }
	}

	class Sheet : XSpreadsheet
	{
		public List<List<Text>> Rows = new List<List<Text>>();

		public XCell getCellByPosition(int column, int row)
		{
			while (Rows.Count <= row)
				Rows.Add(new List<Text>());
			while (Rows[row].Count <= column)
				Rows[row].Add(new Text());
			return Rows[row][column];
		}
	}
}

namespace unoidl.com.sun.star.uno
{
	public interface XComponentContext { XMultiServiceFactory getServiceManager(); }
}

namespace unoidl.com.sun.star.lang
{
	public interface XMultiServiceFactory { object createInstance(string service); }
	public interface XComponent { void dispose(); }
}

namespace unoidl.com.sun.star.beans
{
	public class PropertyValue { }
}

namespace unoidl.com.sun.star.frame
{
	public interface XComponentLoader { XComponent loadComponentFromURL(string url, string target, int flags, PropertyValue[] arguments); }
	public interface XStorable { void storeToURL(string url, PropertyValue[] arguments); }
}

namespace unoidl.com.sun.star.container
{
	public interface XIndexAccess { global::uno.Any getByIndex(int index); }
}

namespace unoidl.com.sun.star.text
{
	public interface XTextRange { void setString(string text); }
	public interface XText : XTextRange { }
	public interface XTextDocument { XText getText(); }
}

namespace unoidl.com.sun.star.sheet
{
	public interface XSpreadsheets { }
	public interface XSpreadsheet : XCellRange { }
	public interface XSpreadsheetDocument { XSpreadsheets getSheets(); }
}

namespace unoidl.com.sun.star.table
{
	public interface XCellRange { XCell getCellByPosition(int column, int row); }
	public interface XCell { void setValue(double value); void setFormula(string formula); }
}
