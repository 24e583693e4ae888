/*
 * Integration tests for the migration window's backup and its IBackupCallBack side, run against a
 * live server with the connection string the window builds. Exec runs parameterised statements to
 * set up databases. Backup puts that string into the window's private m_DbRootCn and calls its
 * private DbBackup. Dump reads the single entry of a zip back as text. Each test opens its own
 * migration window through Upgrade and closes it in finally.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using BackUpMySqlDb;
using MySqlConnector;
using Xunit;
using static MySql8Update.Tests.App;

namespace MySql8Update.Tests
{
	/// <summary>
	/// Needs MariaDB on this machine with the migration's xLab account (see .ci/run).
	/// </summary>
	public class BackupTests
	{
		// The connection string that Start Migration builds.
		static readonly string Cn = "server=" + Environment.MachineName + ";port= 3306;" + "uid= xLab;" + "pwd=YOUR_PASSWORD";

		static void Exec(string sql, params object[] values)
		{
			using (MySqlConnection cn = new MySqlConnection(Cn))
			using (MySqlCommand cmd = new MySqlCommand(sql, cn))
			{
				for (int i = 0; i < values.Length; i++)
				{
					cmd.Parameters.AddWithValue("@p" + i, values[i]);
				}
				cn.Open();
				cmd.ExecuteNonQuery();
			}
		}

		static bool Backup(MigrateMySqlToV8 m, string dir)
		{
			// Sets the private root connection string before DbBackup is called.
			m.GetType().GetField("m_DbRootCn", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(m, Cn);
			Task<DbBackupResp> task = (Task<DbBackupResp>)Call(m, "DbBackup", Cn, dir);
			// Fails the test if the backup takes over two minutes; after that Result returns
			// without blocking.
			Assert.True(task.Wait(120000));
			return task.Result.Success;
		}

		static string Dump(string zip)
		{
			using (ZipArchive archive = ZipFile.OpenRead(zip))
			using (StreamReader reader = new StreamReader(archive.Entries.Single().Open()))
			{
				return reader.ReadToEnd();
			}
		}

		[Fact]
		public void DbBackupZipsXLabPortalAndEveryClientButTheDefault()
		{
			// Dropping and recreating each database keeps leftovers from earlier runs from
			// changing which zips appear.
			foreach (string db in new[] { "xLab", "portal", "client_a", "client_b" })
			{
				Exec("DROP DATABASE IF EXISTS `" + db + "`");
				Exec("CREATE DATABASE `" + db + "`");
			}
			Exec("CREATE TABLE xLab.patients (name VARCHAR(40))");
			Exec("CREATE TABLE xLab.results (value INT)");
			Exec("INSERT INTO xLab.patients VALUES (@p0)", "Ada Lovelace");
			Exec("CREATE TABLE portal.db_schema (schema_version VARCHAR(20))");
			Exec("INSERT INTO portal.db_schema VALUES (@p0)", "4.2");
			Exec("CREATE TABLE portal.clients (db_name VARCHAR(64))");
			// portal.clients lists _Def and the two clients; the expected zip list below shows
			// _Def gets no archive of its own.
			Exec("INSERT INTO portal.clients VALUES (@p0), (@p1), (@p2)", "_Def", "client_a", "client_b");
			foreach (string client in new[] { "client_a", "client_b" })
			{
				Exec("CREATE TABLE " + client + ".db_schema (schema_version VARCHAR(20))");
				Exec("INSERT INTO " + client + ".db_schema VALUES (@p0)", client + "-v1");
			}
			string dir = Temp();
			MigrateMySqlToV8 m = Upgrade();
			try
			{
				Assert.True(Backup(m, dir));
				// Ordinal ordering makes the comparison independent of the order the file system
				// lists files in.
				Assert.Equal(new[] { "client_a.zip", "client_b.zip", "portal.zip", "xLab.zip" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f, StringComparer.Ordinal).ToArray());
				Assert.Contains("Ada Lovelace", Dump(Path.Combine(dir, "xLab.zip")));
				Assert.Contains("client_a-v1", Dump(Path.Combine(dir, "client_a.zip")));
				Assert.Contains("_Def", Dump(Path.Combine(dir, "portal.zip")));
				// xLab has exactly two tables, patients and results, which gives the count in this
				// message.
				Assert.Contains("Backing up 2 tables", Log(m));
				Assert.Contains("BACKUP COMPLETE!", Log(m));
				// m_PortalClients holds one entry per client database, each with the schema
				// version read from that database.
				var clients = ((IEnumerable)Get<object>(m, "m_PortalClients")).Cast<MigrateMySqlToV8.PortalClients>().Select(c => c.DbName + "=" + c.SchemaVersion);
				Assert.Equal(new[] { "client_a=client_a-v1", "client_b=client_b-v1" }, clients.OrderBy(c => c).ToArray());

				// With xLab gone, the second run must fail, log the failure as its last line and
				// leave no zip behind.
				Exec("DROP DATABASE xLab");
				dir = Temp();
				Assert.False(Backup(m, dir));
				Assert.EndsWith("Backing up xLab FAILED!\n", Log(m).Replace("\r", ""));
				Assert.Empty(Directory.GetFiles(dir, "*.zip"));
			}
			finally
			{
				Done(m);
			}
		}

		[Fact]
		public void OnDataReceivedLogsErrorsVerboseLinesAndOnlyTheFourPhrases()
		{
			MigrateMySqlToV8 m = Upgrade();
			try
			{
				IBackupCallBack callBack = m;
				ProgressBar bar = Get<ProgressBar>(m, "pb_Progress");
				// A maximum of 10 leaves room for the steps this test expects, so Inc is never
				// capped.
				Ui(() => { bar.Maximum = 10; bar.Value = 0; return 0; });
				string[] kept = { "-- Connecting to host...", "-- Retrieving table structure for table t...", "Creating archive x.zip", "-- Disconnecting from host..." };
				string[] dropped = { "-- Sending SELECT query...", "-- Retrieving rows..." };
				foreach (string line in kept.Concat(dropped))
				{
					// Each call runs on a pool thread and is waited for, as mysqldump output
					// arrives off the UI thread, and the order stays fixed.
					Task.Run(() => callBack.OnDataReceived(line, false)).Wait();
				}
				// Of all six non-verbose lines, exactly one moves the bar.
				Assert.Equal(1, Ui(() => bar.Value));
				foreach (string line in kept)
				{
					Assert.Contains(line, Log(m));
				}
				foreach (string line in dropped)
				{
					Assert.DoesNotContain(line, Log(m));
				}
				// Across these two calls the bar gains one more step, and both lines end the log
				// in this order.
				Task.Run(() => callBack.OnDataReceived("-- Sending SELECT query...", true)).Wait();
				Task.Run(() => callBack.OnError("mysqldump: Got error: 1049")).Wait();
				Assert.Equal(2, Ui(() => bar.Value));
				Assert.EndsWith("-- Sending SELECT query...\nmysqldump: Got error: 1049\n", Log(m).Replace("\r", ""));
			}
			finally
			{
				Done(m);
			}
		}
	}
}
