using System.Data;
using System.Data.SqlClient;

namespace `template
{
	/// <summary>
	/// Runs the converted forms' queries against the database that sConnectionString names.
	/// </summary>
	public class dbConnection
	{
		/// <summary>
		/// Edit this to point at the program's database.
		/// </summary>
		public static string sConnectionString = "Data Source=localhost;Initial Catalog=master;Integrated Security=True";
		private tsUtils aUtils;

		public dbConnection( tsUtils _aUtils )
		{
			aUtils = _aUtils;
		}

		/// <summary>
		/// Runs the given SQL unchanged and returns the rows it gives.
		/// </summary>
		public DataTable GetData( string sSQL )
		{
			DataTable dtData = new DataTable();
			using( SqlDataAdapter daData = new SqlDataAdapter( sSQL, sConnectionString ) )
			{
				daData.Fill( dtData );
			}
			return dtData;
		}
	}
}
