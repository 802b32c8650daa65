using System.Data;
using System.Data.SqlClient;

namespace EVRILIX.Common
{
	/// <summary>
	/// Runs a command on a new connection and hands the result back as a DataSet.
	/// </summary>
	public class SqlHelper
	{
		/// <summary>
		/// Opens a SqlConnection, runs the command with the given parameters and fills a DataSet.
		/// A connection that fails throws its SqlException to the caller.
		/// </summary>
		public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
		{
			using (SqlConnection connection = new SqlConnection(connectionString))
			{
				connection.Open();
				SqlCommand command = new SqlCommand(commandText, connection);
				command.CommandType = commandType;
				if (commandParameters != null)
				{
					command.Parameters.AddRange(commandParameters);
				}
				DataSet ds = new DataSet();
				new SqlDataAdapter(command).Fill(ds);
				// The parameters are released so that the caller may use them in another command.
				command.Parameters.Clear();
				return ds;
			}
		}
	}
}
