/*
 * Turns .NET values into SQL literal text and passes DataRow values to methods of other objects.
 * Null values become the word null, strings are quoted with inner quotes doubled, floating and
 * decimal numbers use the invariant culture, and booleans become 1 or 0. ListUpdates() picks a
 * starting ID, preferring ErrorID over LastUpdateID, and the stored-procedure call returns the
 * rows as a DataSet. For each row, Insert, Update and Delete look up a public method of that name
 * on the target object, matched by the row's column types, and call it with the row's values. A
 * failed stored-procedure call is stored in LastException and returns null rather than throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;

namespace EVRILIX.Common
{
	[NotUpdateable]
	public class DBBase : IZalvotecUpdateable
	{
		protected Exception updaterException = null;

		protected string connectionString;
		protected DateTimeFormatInfo datetimeProvider;
		protected string datetimeFormat = "yyyy/MM/dd H:m:s";
				
		public Exception LastException;
		public static string GlobalConnectionString = "";
		
		/// <summary>
		/// A value of -1, or any value not above zero, means no pending error, and ListUpdates()
		/// then falls back to LastUpdateID.
		/// </summary>
		protected long errorID = -1;
		protected long lastUpdateID = -1;
		private string objectName = string.Empty;
		
		public DBBase(string connectionString)
		{
			this.connectionString = connectionString;
			// Dates are formatted with this provider and its Gregorian calendar, so the separators
			// and the calendar do not follow the current thread culture.
			datetimeProvider = new DateTimeFormatInfo();
			datetimeProvider.Calendar = new GregorianCalendar(); 
		}
		
		/// <summary>
		/// GlobalConnectionString is copied at construction, so setting the static later leaves
		/// existing instances on their old string.
		/// </summary>
		public DBBase()
			: this(GlobalConnectionString)
		{
		}
		
		public string ConnectionString
		{
			get
			{
				return connectionString;
			}
			set
			{
				connectionString = value;
			}
		}
		
		/// <summary>
		/// Runs the named stored procedure with the start ID and an output error-code parameter. On
		/// any exception it stores the exception in LastException and returns null, so callers must
		/// check for null.
		/// </summary>
		protected DataSet ListUpdates(long lastUpdateID, string storedProcedureName)
		{
			try
			{
				SqlParameter parLastUpdateID;
				SqlParameter parErrCode;
				DataSet ds;
				
				parLastUpdateID = new SqlParameter("@par_LastUpdateID", SqlDbType.BigInt);
				parLastUpdateID.Value = lastUpdateID;
				
				parErrCode = new SqlParameter("@ErrCode", SqlDbType.Int);
				parErrCode.Direction = ParameterDirection.Output;
				
				ds = SqlHelper.ExecuteDataset(connectionString, CommandType.StoredProcedure, storedProcedureName, parLastUpdateID, parErrCode);
				
				return ds;
			}
			catch(Exception x)
			{
				SendError(x);
				return null;
			}
		}
		
		protected void SendError(Exception ex)
		{
			LastException = ex;
		}
		
		/// <summary>
		/// The formatted date is wrapped in single quotes, so it can go straight into SQL text.
		/// </summary>
		protected string Convert(DateTime date)
		{
			//gregorian calendar
			return "'" + date.ToString(datetimeFormat, datetimeProvider) + "'";
		}
		
		protected string Convert(DateTime? date)
		{
			if(date == null)
			{
				return "null";
			}
			else
			{
				return Convert(date.Value);
			}
		}
		
		/// <summary>
		/// Null becomes the unquoted word null; for example, it's becomes 'it''s'.
		/// </summary>
		protected string Convert(string text)
		{
			if(text == null)
			{
				return "null";
			}
			else
			{				
				// A quote inside the text is doubled, so the whole text stays one SQL literal.
				return "'" + text.Replace("'", "''") + "'";
			}
		}
		
		#region IConvertable

		protected string Convert(double? n)
		{
			if(n == null)
			{
				return "null";
			}
			else
			{
				return Convert(n.Value);
			}
		}
		
		protected string Convert(double n)
		{			
			// SQL takes a dot as the decimal separator, whatever the thread culture.
			return n.ToString(CultureInfo.InvariantCulture);
		}
		
		protected string Convert(float? n)
		{
			if(n == null)
			{
				return "null";
			}
			else
			{
				return Convert(n.Value);
			}
		}
		
		protected string Convert(float n)
		{			
			return n.ToString(CultureInfo.InvariantCulture);
		}
		
		protected string Convert(decimal? n)
		{
			if(n == null)
			{
				return "null";
			}
			else
			{
				return Convert(n.Value);
			}
		}
		
		protected string Convert(decimal n)
		{			
			return n.ToString(CultureInfo.InvariantCulture);
		}
		
		protected string Convert(short? n)
		{
			if(n == null)
			{
				return "null";
			}
			else
			{
				return n.ToString();
			}
		}
		
		protected string Convert(short n)
		{			
			return n.ToString();
		}
		
		protected string Convert(int? n)
		{
			if(n == null)
			{
				return "null";
			}
			else
			{
				return n.ToString();
			}
		}
		
		protected string Convert(int n)
		{			
			return n.ToString();
		}
		
		protected string Convert(long? n)
		{
			if(n == null)
			{
				return "null";
			}
			else
			{
				return n.ToString();
			}
		}
		
		protected string Convert(long n)
		{			
			return n.ToString();
		}
		
		
		protected string Convert(byte? n)
		{
			if(n == null)
			{
				return "null";
			}
			else
			{
				return n.ToString();
			}
		}
		
		protected string Convert(byte n)
		{			
			return n.ToString();
		}
		
		protected string Convert(bool? a)
		{
			if(a == null)
			{
				return "null";
			}
			else
			{
				return Convert(a.Value);
			}
		}
		
		/// <summary>
		/// True gives "1" and false gives "0", matching SQL bit values.
		/// </summary>
		protected string Convert(bool a)
		{			
			if(a == true)
			{
				return "1";
			}
			else
			{
				return "0";
			}
		}
		
		
		protected string Convert(byte[] buf)
		{
			return "null";
		}
		
		#endregion
		
		
		#region IZalvotecUpdateable
		
		public virtual Exception UpdateException
		{
			get
			{
				return LastException;
			}
		}
		
		public virtual string ObjectName
		{
			get
			{
				// Caches the runtime type name on first read, so a derived class reports its own
				// name, not DBBase.
				if(objectName == string.Empty)
				{
					objectName=GetType().Name;
				}
				return objectName;
			}
		}

		public virtual long ErrorID
		{
			get
			{
				return errorID;
			}		
			set
			{
				errorID = value;
			}
		}
		
		public virtual long LastUpdateID
		{
			get
			{
				return lastUpdateID;
			}
			set
			{
				lastUpdateID = value;
			}
		}
		
		/// <summary>
		/// Returns null unless overridden, so ListUpdates() gives null for a class that does not
		/// override this.
		/// </summary>
		public virtual DataSet ListUpdates(long lastUpdateID)
		{
			return null;
		}
		
		public virtual DataSet ListUpdates()
		{
			// ErrorID wins when it is above zero. With ErrorID 7 and LastUpdateID 40 this calls
			// ListUpdates(7); with both at -1 it calls ListUpdates(-1).
			if(ErrorID > 0)
			{
				return ListUpdates(ErrorID);
			}
			else
			{
				return ListUpdates(LastUpdateID);
			}
		}
		
		public virtual bool Update(object realObject, DataRow dr)
		{
			return InvokeMethod("Update", realObject,  dr);
		}

		public virtual bool Insert(object realObject, DataRow dr)
		{
			return InvokeMethod("Insert", realObject,  dr);
		}
		
		public virtual bool Delete(object realObject, DataRow dr)
		{
			return InvokeMethod("Delete", realObject,  dr);
		}
		
		protected bool InvokeMethod(string methodName, object realObject, DataRow dr)
		{
			// Columns 0 to 2 are skipped, and each column from 3 onward gives one parameter type
			// in order. A six-column row therefore looks for a method taking the types of columns
			// 3, 4 and 5. Delete instead looks for one parameter of the ItemID column's type.
			Type[] types = new Type[Math.Max(dr.ItemArray.Length-3, 0)];
			int i, j=0;
			if(methodName == "Delete")
			{
				types = new Type[1];
				types[0] = dr.Table.Columns["ItemID"].DataType;
			}
			else
			{
				for(i=3;i<dr.Table.Columns.Count;i++)
				{
					types[j++] =  dr.Table.Columns[i].DataType;
				}
			}
			
			object[] args = null;
			// Only public instance methods with these exact parameter types are found. With no
			// match, a message naming the object is printed to the console and false is returned
			// without calling anything.
			MethodInfo mi = realObject.GetType().GetMethod(methodName, BindingFlags.Instance|BindingFlags.Public, null, CallingConventions.Any, types, null);
			args = new object[ types.Length ];
			
			if(mi == null)
			{
				System.Console.WriteLine("اين شي داراي رفتار متفاوتي مي\u200Cباشد: "+realObject.ToString());
				return false;
			}
				
			j=0;
			// Delete starts at column 0, so a row of only the key columns still hands on its ItemID.
			for(i=(methodName == "Delete" ? 0 : 3);i<dr.ItemArray.Length;i++)
			{
				if(methodName == "Delete")
				{
					args[0] = dr["ItemID"];  
					break;
				}
				
				// A null column with no default leaves its argument as null.
				if(dr[i] != DBNull.Value)
				{
					args[j] = dr[i];
				}
				else if(dr.Table.Columns[i].DefaultValue != DBNull.Value)
				{
					// A null column hands on the column's default; the caller's row is not changed.
					args[j] = dr.Table.Columns[i].DefaultValue;
				}
				j++;
			}
			
			object o=mi.Invoke(realObject,args);
			
			// A bool result is returned as is. Any other result counts as success when it converts
			// to a number above zero, such as an affected-row count of 1.
			if((o).GetType() == typeof(bool))
			{
				return (bool)o;
			}
			else
			{
				return System.Convert.ToInt64(o) > 0;
			}
		}
		
		#endregion
	}
}
