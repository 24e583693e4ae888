using System;
using System.Data;

namespace xEngine
{
	public static class DataRowExtensions
	{
		/// <summary>
		/// The column as an int (COUNT(*) comes back as a long), null for DBNull.
		/// </summary>
		public static int? ToInt(this DataRow row, string column)
		{
			return row[column] == DBNull.Value ? (int?)null : Convert.ToInt32(row[column]);
		}

		/// <summary>
		/// The column as a string, null for DBNull.
		/// </summary>
		public static string ToDbString(this DataRow row, string column)
		{
			return row[column] == DBNull.Value ? null : Convert.ToString(row[column]);
		}
	}
}
