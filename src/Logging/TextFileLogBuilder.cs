/*
 * Keeps an event log as XML fragments in a file in isolated storage. Build appends one Log element
 * per event. GetEventLists wraps the whole file body in an inline schema and a closing root tag,
 * then loads it into a DataSet. ClearEventList truncates the file. All three open the file by
 * FileName within Scope, so FileName has to be set before any of them is called.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;

using System.IO.IsolatedStorage;
using System.Data;


namespace EVRILIX.Logging
{
	public class TextFileLogBuilder : LogBuilder
	{
		private string filename;

		public string FileName
		{
			get
			{
				return filename;
			}
			set
			{
				filename = value;
			}
		}

		/// <summary>
		/// The same encoding is used to append entries and to build the in-memory document, so the
		/// file bytes and the wrapper bytes read back as one consistent stream.
		/// </summary>
		private Encoding encoding = Encoding.UTF8;

		/// <summary>
		/// By default the store is isolated per user and per assembly. A builder given a different
		/// scope reads and writes a separate file even when FileName is the same.
		/// </summary>
		private IsolatedStorageScope scope = IsolatedStorageScope.User|IsolatedStorageScope.Assembly;
		/// <summary>
		/// Invariant formatting keeps the written date text independent of the current culture, so
		/// it parses back as xs:dateTime.
		/// </summary>
		private IFormatProvider datetimeFormat = DateTimeFormatInfo.InvariantInfo;

		public IsolatedStorageScope Scope
		{
			get
			{
				return scope;
			}
			set
			{
				scope = value;
			}
		}

		public TextFileLogBuilder()
		{
		}

		public TextFileLogBuilder(string fileName)
		{
			filename = fileName;
		}

		public TextFileLogBuilder(string fileName, IsolatedStorageScope scope)
		{
			filename = fileName;
			this.scope = scope;
		}

		public override void Build(DateTime eventDate, EventType eventType, string userName, string ComputerName, string eventTitle, string eventDescription)
		{
			InsertToFile(eventDate, eventType, userName, ComputerName, eventTitle, eventDescription);
		}

		public override DataSet GetEventLists()
		{
			// The schema declares the six Log columns in the order and types InsertToFile writes
			// them. EventType is declared as an integer because the enum is stored as its numeric
			// value.
			string str = "<?xml version=\"1.0\" standalone=\"yes\"?><NewDataSet><xs:schema id=\"NewDataSet\" xmlns=\"\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\"><xs:element name=\"NewDataSet\" msdata:IsDataSet=\"true\" msdata:Locale=\"fa-IR\"><xs:complexType><xs:choice maxOccurs=\"unbounded\"><xs:element name=\"Log\"><xs:complexType><xs:sequence><xs:element name=\"EventDate\" type=\"xs:dateTime\" minOccurs=\"0\" /><xs:element name=\"EventType\" type=\"xs:int\" minOccurs=\"0\" /><xs:element name=\"UserName\" type=\"xs:string\" minOccurs=\"0\" /><xs:element name=\"ComputerName\" type=\"xs:string\" minOccurs=\"0\" /><xs:element name=\"EventTitle\" type=\"xs:string\" minOccurs=\"0\" /><xs:element name=\"EventDescription\" type=\"xs:string\" minOccurs=\"0\" /></xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema>";

			var ms = new MemoryStream();
			byte[] buf = encoding.GetBytes(str);
			ms.Write(buf, 0, buf.Length);

			// The file body goes between the schema and the closing root tag. If nothing has been
			// logged yet, an empty file is made and the list has no events.
			CopyFileToMemory(ms);

			str = "</NewDataSet>";
			buf = encoding.GetBytes(str);
			ms.Write(buf, 0, buf.Length);
			// Rewinds the stream so ReadXml starts at the schema rather than at the end of what
			// was just written.
			ms.Seek(0, SeekOrigin.Begin);

			var ds = new DataSet();
			// ReadSchema applies the inline schema, so the columns come back typed rather than as
			// plain strings.
			ds.ReadXml(ms, XmlReadMode.ReadSchema);
			return ds;
		}

		public override void ClearEventList()
		{
			ClearFile();
		}

		private void InsertToFile(DateTime eventDate, EventType eventType, string userName, string ComputerName, string eventTitle, string eventDescription)
		{
			// Each call opens and closes the file, so every entry is complete on disk before the
			// next Build call.
			Stream stream = OpenLogFile();
			WriteText(stream, "<Log>\n");
			// Written without time zone or fractional seconds, so any sub-second part of the event
			// time is lost.
			WriteTag(stream, "EventDate", eventDate.ToString("yyyy-MM-ddTHH:mm:ss", datetimeFormat));
			WriteTag(stream, "EventType", ((int)eventType).ToString());
			WriteTag(stream, "UserName", userName);
			WriteTag(stream, "ComputerName", ComputerName);
			WriteTag(stream, "EventTitle", eventTitle);
			WriteTag(stream, "EventDescription", eventDescription);
			WriteText(stream, "</Log>\n");
			stream.Close();
		}

		private void WriteTag(Stream stream, string Tag, string Value)
		{
			// Escaping turns markup characters in the value into entities, so a value containing <
			// or & cannot break the Log element. A null value is written as an empty element.
			string retVal = string.Format("<{0}>{1}</{0}>\n", Tag, SecurityElement.Escape(Value));
			WriteText(stream, retVal);
		}

		private void WriteText(Stream stream, string text)
		{
			byte[] buf = encoding.GetBytes(text);
			stream.Write(buf, 0, buf.Length);
		}

		private Stream OpenLogFile()
		{
			IsolatedStorageFile isf = IsolatedStorageFile.GetStore(scope, null, null);
			// Append creates the file if it is missing and positions writes at its end.
			var isfs = new IsolatedStorageFileStream(filename, FileMode.Append, FileAccess.Write, isf);
			return isfs;
		}

		private void ClearFile()
		{
			IsolatedStorageFile isf = IsolatedStorageFile.GetStore(scope, null, null);
			// Create truncates an existing file to zero length, which empties the event list.
			var isfs = new IsolatedStorageFileStream(filename, FileMode.Create, FileAccess.Write, isf);
			isfs.Close();
		}

		private void CopyFileToMemory(MemoryStream ms)
		{
			IsolatedStorageFile isf = IsolatedStorageFile.GetStore(scope, null, null);
			// OpenOrCreate lets a read happen before anything has been logged. The loop then
			// copies 1024-byte chunks until Read returns 0.
			var isfs = new IsolatedStorageFileStream(filename, FileMode.OpenOrCreate, isf);
			var buf = new byte[1024];
			int readcount = isfs.Read(buf, 0, 1024);
			while (readcount > 0)
			{
				ms.Write(buf, 0, readcount);
				readcount = isfs.Read(buf, 0, 1024);
			}

			isfs.Close();
		}
	}
}
