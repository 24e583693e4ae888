using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace BackUpMySqlDb
{
	/// <summary>
	/// Dumps a database with mysqldump and packs the dump into a zip, reporting to the callback.
	/// </summary>
	public class BackUp
	{
		readonly IBackupCallBack m_CallBack;
		readonly bool m_fVerbose;

		public BackUp(IBackupCallBack callBack, bool fVerbose)
		{
			m_CallBack = callBack;
			m_fVerbose = fVerbose;
		}

		/// <summary>
		/// Dumps dbName into backupPath as dbName.zip. Every line that mysqldump writes to its error
		/// stream goes to OnDataReceived; a failure goes to OnError and gives false.
		/// </summary>
		public Task<bool> DumpDbCompressed(string dbName, string backupPath)
		{
			return Task.Run(() =>
			{
				try
				{
					Directory.CreateDirectory(backupPath);
					string sqlPath = Path.Combine(backupPath, dbName + ".sql");
					string zipPath = Path.Combine(backupPath, dbName + ".zip");
					ProcessStartInfo psi = new ProcessStartInfo("mysqldump",
						"--verbose --host=" + Environment.MachineName + " --port=3306 --user=xLab --databases \"" + dbName + "\" --result-file=\"" + sqlPath + "\"")
					{
						UseShellExecute = false,
						RedirectStandardError = true,
						CreateNoWindow = true
					};
					psi.EnvironmentVariables["MYSQL_PWD"] = "YOUR_PASSWORD";
					string lastLine = string.Empty;
					using (Process p = new Process { StartInfo = psi })
					{
						p.ErrorDataReceived += (s, e) =>
						{
							if (e.Data != null)
							{
								lastLine = e.Data;
								m_CallBack.OnDataReceived(e.Data, m_fVerbose);
							}
						};
						p.Start();
						p.BeginErrorReadLine();
						p.WaitForExit();
						if (p.ExitCode != 0)
						{
							m_CallBack.OnError("mysqldump of " + dbName + " failed (" + p.ExitCode + "): " + lastLine);
							return false;
						}
					}
					m_CallBack.OnDataReceived("Creating archive " + zipPath, m_fVerbose);
					using (ZipArchive zip = new ZipArchive(File.Create(zipPath), ZipArchiveMode.Create))
					{
						zip.CreateEntryFromFile(sqlPath, Path.GetFileName(sqlPath));
					}
					File.Delete(sqlPath);
					return true;
				}
				catch (Exception ex)
				{
					m_CallBack.OnError(ex.Message);
					return false;
				}
			});
		}
	}
}
