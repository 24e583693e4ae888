using System.Data;
using MySqlConnector;

namespace MySql.Conn
{
	public static class MySqlCon
	{
		/// <summary>
		/// Runs the query and returns its rows.
		/// </summary>
		public static DataTable dtQuery(string connectionString, string sql)
		{
			DataTable dt = new DataTable();
			using (MySqlConnection cn = new MySqlConnection(connectionString))
			using (MySqlDataAdapter da = new MySqlDataAdapter(sql, cn))
			{
				da.Fill(dt);
			}
			return dt;
		}
	}
}
