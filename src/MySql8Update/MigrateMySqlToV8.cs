/*
 * Migrates a local MySQL server and the services around it to a newer server release, driven from
 * a WinForms window. The Shown handler sets the folder paths and the log, and enables Start only
 * when the MySQL service is installed. Start then runs one background task: check free space on
 * C:, clone the MySQL program folder, back up the main, portal and client databases while MySQL is
 * still running, stop the services, extract two server packages in turn with a MySQL restart after
 * each, and restart the other services. Progress and messages reach the rich text box through
 * m_LogP, fed by the backup and clone callbacks.
 */
using BackUpMySqlDb;
using DirectoryClone;
using LoggingAndProgress;
using ManagerTextStyle;
using MySql.Conn;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using xEngine;
using xEngine.Framework;
using xLab.Enums;
using static Extensions.InvokeIfRequiredExtensions;
using static Extensions.ExtensionsProgressBar;

namespace MySql8Update
{
	public partial class MigrateMySqlToV8 : Form, IBackupCallBack
	{
		/// <summary>
		/// One client database found in the portal's clients table, with the schema version read
		/// from that database's db_schema table during the backup.
		/// </summary>
		public class PortalClients
		{
			public string DbName { get; set; }
			public string SchemaVersion { get; set; }
		}
		/// <summary>
		/// Writes messages to rtb_Progress and to a log file and moves pb_Progress; the Shown
		/// handler connects it, so nothing may log before that.
		/// </summary>
		LogProg	m_LogP						= new LogProg();
		string	m_ProgramDataPath			= string.Empty;
		string	m_ProgramFilesPath			= string.Empty;
		string	m_MySqlDataPath				= string.Empty;
		string	m_MySqlProgramPath			= string.Empty;
		string	m_MySqlZipPath				= string.Empty;		
		string  m_DbBackupPath				= string.Empty;
		string	m_ProgramFilesBackup		= string.Empty;
		string m_DbRootCn					= string.Empty;
		/// <summary>
		/// Filled by DbBackup, one entry per client database whose schema version was read,
		/// including clients later skipped for having no table count.
		/// </summary>
		List<PortalClients> m_PortalClients = new List<PortalClients>();
		TextStyleManager tsm;
		/// <summary>
		/// Schema version read from portal.db_schema; set only when a portal schema exists.
		/// </summary>
		string m_portalVersion;
		public MigrateMySqlToV8()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Start stays disabled until this handler has set every path, so a click can never see
		/// them empty.
		/// </summary>
		private void MigrateMySqlToV8_Shown(object sender, EventArgs e)
		{
			btn_StartMigration.Enabled = false;
			btn_Done.Visible = false;
			m_ProgramDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TorsaLor");
			m_ProgramFilesPath = Path.Combine("C:\\", "Program Files");
			m_ProgramFilesBackup = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "xLabProgramBackup");
			m_MySqlProgramPath = Path.Combine(m_ProgramFilesPath,"MySQL","MySQL Server 5.5");
			m_MySqlZipPath = Path.Combine(m_ProgramDataPath, "Version20", "SQLMigrate");
			m_MySqlDataPath = Path.Combine(m_ProgramFilesPath, "MySQL", "Data");
			tsm = new TextStyleManager(rtb_Progress);
			m_LogP.rtb_Progress = rtb_Progress;
			m_LogP.Pb = pb_Progress;
			m_LogP.m_LogFilePath = Path.Combine(m_ProgramDataPath, "MigrateLog");
			m_LogP.createLogFile("MigrateMySql");
			m_LogP.rtbAdd("Working Dir: " + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
			// Without the MYSQL_TORSALOR service the Start button stays disabled and nothing can
			// be migrated.
			if (!ServiceInstaller.ServiceIsInstalled("MYSQL_TORSALOR"))
			{
				m_LogP.rtbAdd("YOU CANNOT MIGRATE ON THIS COMPUTER AS THERE IS NO MYSQL", tsm.Warning);
				btn_StartMigration.Enabled = false;
				return;
			}
			btn_StartMigration.Enabled = true;
		}
		/// <summary>
		/// Backup errors are logged with the error flag; InvokeIfRequired is used because the dump
		/// reports from outside the UI thread.
		/// </summary>
		void IBackupCallBack.OnError(string message)
		{
			this.InvokeIfRequired(code =>
			{
				m_LogP.rtbAdd(message, true);
			});
		}

		/// <summary>
		/// Verbose output is all logged and each line moves the bar. Otherwise only four kinds of
		/// line are logged and the rest are dropped.
		/// </summary>
		void IBackupCallBack.OnDataReceived(string message, bool fVerbose)
		{
			this.InvokeIfRequired(code =>
			{
				if (fVerbose)
				{
					m_LogP.IncProgress();
					m_LogP.rtbAdd(message);
					return;
				}
				// DbBackup sets the bar's maximum to the table count, so one step per "retrieving
				// rows" line fills it once per database.
				if (message.ToLower().Contains("retrieving rows"))
				{
					m_LogP.IncProgress();
				}
				string messageLower = message.ToLower();
				if (messageLower.Contains("retrieving table structure for table"))
				{
					m_LogP.rtbAdd(message);
					return;
				}
				if (messageLower.Contains("creating archive"))
				{
					m_LogP.rtbAdd(message);
					return;
				}
				if (messageLower.Contains("connecting to"))
				{
					m_LogP.rtbAdd(message);
					return;
				}
				if (messageLower.Contains("disconnecting from"))
				{
					m_LogP.rtbAdd(message);
					return;
				}
			});
		}
		/// <summary>
		/// Any failing step logs and returns, which leaves Start disabled and Done hidden, so a
		/// failed run cannot be retried from this window.
		/// </summary>
		private async void btn_StartMigration_Click(object sender, EventArgs e)
		{
			try
			{
				if (string.IsNullOrWhiteSpace(tb_BackUpPath.Text))
				{
					this.InvokeIfRequired(code =>
					{
						m_LogP.rtbAdd("Please select a Back-up path");
					});
					return;
				}
				// The text box is read again here, so a path typed by hand overrides one picked
				// with Browse.
				m_DbBackupPath = tb_BackUpPath.Text;
				btn_StartMigration.Enabled = false;
				// The steps run on a pool thread to keep the window responsive, so each UI touch
				// goes through InvokeIfRequired; an exception inside surfaces at this await and
				// reaches the catch below.
				await Task.Run(async () =>
				{
					//Check for free disk space
					this.InvokeIfRequired(code =>
					{
						m_LogP.rtbAdd("Calculating Disk Space Requirements");
					});
					// The free-space check comes before any copying, so a failure here changes
					// nothing on disk.
					if (!await CalculateDiskSpaceRequirements())
					{
						this.InvokeIfRequired(code =>
						{
							m_LogP.rtbAdd("Insufficient free disk space to perform the Migration", true);
						});
						return;
					}
					this.InvokeIfRequired(code =>
					{
						pb_Progress.Visible = true;
					});
					//Create a backup of the program files
					if (!await CloneDirectory.CloneDirAsync(m_MySqlProgramPath, m_ProgramFilesBackup, stateChanged))
					{
						this.InvokeIfRequired(code =>
						{
							m_LogP.rtbAdd("Failed Copying the TorsaLor Program Directory to " + m_ProgramFilesBackup, true);
						});
						return;
					}
					//Back-Up xLab database**BEFORE stopping services. This is important
					m_DbRootCn = "server=" + Environment.MachineName + ";port= 3306;" + "uid= xLab;" + "pwd=YOUR_PASSWORD";
					this.InvokeIfRequired(code =>
					{
						m_LogP.rtbAdd("Backing up all databases, THIS CAN TAKE SEVERAL MINUTES, BE PATIENT", tsm.Todo);
					});
					// DbBackup logs its own dump failures; a failed result ends the run before any
					// service is stopped.
					DbBackupResp resp = await DbBackup(m_DbRootCn, m_DbBackupPath);
					if (!resp.Success)
					{
						return;
					}
					//Stop System Services
					if (!StopServices())
					{
						return;
					}
					//First Unzip the 5.7.38
					string zipPath = Path.Combine(m_MySqlZipPath, "mysql-5.7.38-winx64.zip");
					this.InvokeIfRequired(code =>
					{
						m_LogP.rtbAdd("Unzipping mysql-5.7.38-winx64.zip", tsm.Todo);
					});
					// Extracts into the same folder as the zip; the non-overwriting overload
					// throws if a file it must write already exists, which ends in the catch
					// below.
					ZipFile.ExtractToDirectory(zipPath, m_MySqlZipPath);
					this.InvokeIfRequired(code =>
					{
						m_LogP.rtbAdd("Starting MySql Service if it is installed");
					});
					if (ServiceInstaller.ServiceIsInstalled("MYSQL_TORSALOR"))
					{
						ServiceInstaller.StartService("MYSQL_TORSALOR");
					}
					// MySQL is stopped again after its restart so the second package is extracted
					// with the server down.
					if (!StopServices())
					{
						return;
					}
					//Now upgrade to 8.0.29
					zipPath = Path.Combine(m_MySqlZipPath, "mysql-8.0.29-winx64.zip");
					this.InvokeIfRequired(code =>
					{
						m_LogP.rtbAdd("Unzipping mysql-8.0.29-winx64.zip", tsm.Todo);
					});
					ZipFile.ExtractToDirectory(zipPath, m_MySqlZipPath);
					this.InvokeIfRequired(code =>
					{
						m_LogP.rtbAdd("Starting MySql Service if it is installed");
					});
					if (ServiceInstaller.ServiceIsInstalled("MYSQL_TORSALOR"))
					{
						ServiceInstaller.StartService("MYSQL_TORSALOR");
					}
					// Restarts the other services once MySQL is back; its result is not checked,
					// and the completion message follows either way.
					StartServices();
					this.InvokeIfRequired(code =>
					{
						m_LogP.rtbAdd("UPDATE COMPLETE!", tsm.Success);
						pb_Progress.Visible = false;
						btn_Done.Visible = true;
					});
				});
			}
			catch (Exception ex)
			{
				// Stack trace included so the log file keeps where the failure happened.
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("An exception occured: " + ex.Message + "\r\n" + ex.StackTrace, true);
				});
			}
		}
		#region "Database Maintenance"
		/// <summary>
		/// Backs up the main database, then, only when a portal schema exists, the portal and each
		/// client database it lists, all to backupPath. The first failed dump returns Success false
		/// at once, and no later database is dumped.
		/// </summary>
		private async Task<DbBackupResp> DbBackup(string cn_, string backupPath)
		{
			string dbName = "xLab";
			this.InvokeIfRequired(code =>
			{
				m_LogP.rtbAdd("----Backing up " + dbName);
			});

			string SQLsc = @"
SELECT COUNT(*) AS TOTALNUMBEROFTABLES
    FROM INFORMATION_SCHEMA.TABLES
    WHERE TABLE_SCHEMA = '" + dbName + "';";
			var tblCount = MySqlCon.dtQuery(cn_, SQLsc);
			// COUNT(*) gives one row; a result with no rows ends the backup before anything is
			// dumped.
			if (tblCount.Rows.Count == 0)
			{
				return new DbBackupResp { Success = false, Message = dbName + " conains no tables" };
			}
			this.InvokeIfRequired(code =>
			{
				// Example: a database with 40 tables sets the bar's maximum to 40, one step per
				// table retrieved.
				m_LogP.ResetProgress(tblCount.Rows[0].ToInt("TOTALNUMBEROFTABLES").Value);
				m_LogP.rtbAdd("Backing up " + tblCount.Rows[0].ToInt("TOTALNUMBEROFTABLES") + " tables.  MAY TAKE SEVERAL MINUTES, BE PATIENT");
			});
			// This form is the callback target, so dump output arrives in OnDataReceived and
			// OnError.
			BackUp backup = new BackUp(this, false);
			if (!await backup.DumpDbCompressed(dbName, backupPath))
			{
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Backing up " + dbName + " FAILED!", true);
				});
				return new DbBackupResp { Success = false, Message = "Backing up " + dbName + " FAILED!" };
			}
			//Is Portal installed
			string SQLportal = @"
SELECT SCHEMA_NAME
  FROM INFORMATION_SCHEMA.SCHEMATA
 WHERE SCHEMA_NAME = 'portal'";
			var dtPortalCheck = MySqlCon.dtQuery(cn_, SQLportal);
			// No portal schema means the main database is the only one backed up.
			if (dtPortalCheck.Rows.Count > 0)
			{
				string SQLpv = @"
SELECT
    `schema_version`
FROM
    `portal`.`db_schema`";
				var dtPv = MySqlCon.dtQuery(cn_, SQLpv);
				// Takes only the first row of db_schema.
				m_portalVersion = dtPv.Rows[0].ToDbString("schema_version");
				dbName = "portal";
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("----Backing up " + dbName);
				});
				string SQLp = @"
SELECT COUNT(*) AS TOTALNUMBEROFTABLES
    FROM INFORMATION_SCHEMA.TABLES
    WHERE TABLE_SCHEMA = '" + dbName + "';";
				var portaltblCount = MySqlCon.dtQuery(cn_, SQLp);
				if (portaltblCount.Rows.Count == 0)
				{
					return new DbBackupResp { Success = false, Message = dbName + " conains no tables" };
				}
				this.InvokeIfRequired(code =>
				{
					m_LogP.ResetProgress(portaltblCount.Rows[0].ToInt("TOTALNUMBEROFTABLES").Value);
				});

				if (!await backup.DumpDbCompressed(dbName, backupPath))
				{
					this.InvokeIfRequired(code =>
					{
						m_LogP.rtbAdd("Backing up " + dbName + " FAILED!", true);
					});
					return new DbBackupResp { Success = false, Message = "Backing up " + dbName + " FAILED!" };
				}
				//Back up each of the clients 
				string avoidDefaultDB = "_Def";
				string SQLc = @"
SELECT
    `db_name`
FROM
    `portal`.`clients`
WHERE
    `db_name` != '" + avoidDefaultDB + "'";
				// Reads through m_DbRootCn, which the click handler also passes in as cn_.
				var dtClients = MySqlCon.dtQuery(m_DbRootCn, SQLc);
				foreach (DataRow row in dtClients.Rows)
				{
					dbName = row.ToDbString("db_name");
					// Backticks in the name are doubled so it stays one quoted identifier.
					string SQLsv = @"
SELECT
    `schema_version`
FROM
    `" + (dbName ?? string.Empty).Replace("`", "``") + "`.`db_schema`";
					var dtSv = MySqlCon.dtQuery(cn_, SQLsv);
					// The version is recorded before the table count, so a skipped client still
					// appears in m_PortalClients.
					m_PortalClients.Add(new PortalClients { DbName = dbName, SchemaVersion = dtSv.Rows[0].ToDbString("schema_version") });
					this.InvokeIfRequired(code =>
					{
						m_LogP.rtbAdd("----Backing up " + dbName);
					});
					string SQLcli = @"
SELECT COUNT(*) AS TOTALNUMBEROFTABLES
    FROM INFORMATION_SCHEMA.TABLES
    WHERE TABLE_SCHEMA = '" + (dbName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "''") + "';";
					var clientTblCount = MySqlCon.dtQuery(cn_, SQLcli);
					// Unlike the main and portal databases, a client without a count row is
					// skipped and the loop goes on.
					if (clientTblCount.Rows.Count == 0)
					{
						continue;
					}
					this.InvokeIfRequired(code =>
					{
						m_LogP.ResetProgress(clientTblCount.Rows[0].ToInt("TOTALNUMBEROFTABLES").Value);
					});
					// The same BackUp object is used for every database, so all dumps go to the
					// same backupPath.
					if (!await backup.DumpDbCompressed(dbName, backupPath))
					{
						this.InvokeIfRequired(code =>
						{
							m_LogP.rtbAdd("Backing up " + dbName + " FAILED!", true);
						});
						return new DbBackupResp { Success = false, Message = "Backing up " + dbName + " FAILED!" };
					}

				}
			}
			this.InvokeIfRequired(code =>
			{
				m_LogP.rtbAdd("BACKUP COMPLETE!");
			});
			return new DbBackupResp { Success = true, Message = "BACKUP COMPLETE!" };
		}
		#endregion
		#region "Copy directories"
		/// <summary>
		/// Returns false when C: lacks room for the data folder, the program subfolders and about
		/// one extra gigabyte.
		/// </summary>
		private async Task<bool> CalculateDiskSpaceRequirements()
		{
			return await Task.Run(() =>
			{
				//First Calculate the size of the MySql data and program files.

				DirectoryInfo di = new DirectoryInfo(m_MySqlDataPath);
				long mySqlDataBytes = DirSize(di);
				long mySqlProgBytes = 0;
				di = new DirectoryInfo(m_MySqlProgramPath);
				// Subfolders named "Data" are left out so data stored under the program folder is
				// not counted twice.
				foreach (DirectoryInfo info in di.GetDirectories())
				{
					if (info.Name == "Data")
					{
						continue;
					}
					mySqlProgBytes += DirSize(info);
				}
				//Now calculate the diskspace on Drive C: Needs to be about 1GB extra
				DriveInfo[] allDrives = DriveInfo.GetDrives();
				long freeOnC = 0;
				foreach (DriveInfo d in allDrives)
				{
					// If no ready drive is named "C:\", freeOnC stays 0 and the check fails.
					if (d.IsReady && d.Name == "C:\\")
					{
						freeOnC = d.AvailableFreeSpace;
					}
				}
				// Example: 2,000,000,000 data bytes plus 500,000,000 program bytes plus
				// 1,024,000,000 needs more than 3,524,000,000 bytes free.
				if ((mySqlDataBytes + mySqlProgBytes + 1024 * 1000 * 1000) > freeOnC)
				{
					//not enough space
					return false;
				}
				return true;
			});
		}
		/// <summary>
		/// Recursive sum of file lengths; files directly in d are always counted, but subfolders
		/// with the System attribute are not entered.
		/// </summary>
		private long DirSize(DirectoryInfo d)
		{
			long size = 0;
			// Add file sizes.
			FileInfo[] fis = d.GetFiles();
			foreach (FileInfo fi in fis)
			{
				size += fi.Length;
			}
			// Add subdirectory sizes.
			DirectoryInfo[] dis = d.GetDirectories();
			foreach (DirectoryInfo di in dis)
			{
				// Skipping system folders also avoids walking into ones that usually refuse
				// listing.
				if (!di.Attributes.HasFlag(FileAttributes.System))
				{
					size += DirSize(di);
				}
			}
			return size;
		}
		#endregion
		#region "Calback back ups"
		/// <summary>
		/// Progress callback for CloneDirAsync: START_PROGRESS sets the bar's maximum from v1,
		/// PROGRESS steps it once, and v2 is not used.
		/// </summary>
		private void stateChanged(State state, string msg, long v1, long v2)
		{
			switch (state)
			{
				case State.START_PROGRESS:
					this.InvokeIfRequired(code =>
					{
						pb_Progress.Reset((int)v1);
					});
					break;
				case State.PROGRESS:
					this.InvokeIfRequired(code =>
					{
						pb_Progress.Inc();
					});
					break;
				case State.COMPLETE:
					this.InvokeIfRequired(code =>
					{
						m_LogP.rtbAdd("Cloning complete");
					});
					break;
				case State.EXCEPTION:
					this.InvokeIfRequired(code =>
					{
						m_LogP.rtbAdd("Exception Cloning: " + msg, true);
					});
					break;
			}
		}
		#endregion
		#region "Services"
		/// <summary>
		/// The other services are stopped before MYSQL_TORSALOR. The first exception ends the
		/// method with false, and services after it stay running.
		/// </summary>
		private bool StopServices()
		{
			try
			{
				//Stop System Services
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Stopping Web Portal Service if it is installed");
				});
				if (ServiceInstaller.ServiceIsInstalled("WebPortal2"))
				{
					ServiceInstaller.StopService("WebPortal2");
				}
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Stopping xEngine Service if it is installed");
				});
				if (ServiceInstaller.ServiceIsInstalled("xEngine"))
				{
					ServiceInstaller.StopService("xEngine");
				}
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Stopping DataServer Service if it is installed");
				});
				if (ServiceInstaller.ServiceIsInstalled("xDataServer"))
				{
					ServiceInstaller.StopService("xDataServer");
				}
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Stopping WPDS Service if it is installed");
				});
				if (ServiceInstaller.ServiceIsInstalled("WPDS"))
				{
					ServiceInstaller.StopService("WPDS");
				}
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Stopping QueryServer Service if it is installed");
				});
				if (ServiceInstaller.ServiceIsInstalled("QueryServer"))
				{
					ServiceInstaller.StopService("QueryServer");
				}
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Stopping SyncServer Service if it is installed");
				});
				if (ServiceInstaller.ServiceIsInstalled("SyncServer"))
				{
					ServiceInstaller.StopService("SyncServer");
				}
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Stopping MySql Service if it is installed");
				});
				if (ServiceInstaller.ServiceIsInstalled("MYSQL_TORSALOR"))
				{
					ServiceInstaller.StopService("MYSQL_TORSALOR");
				}

			}
			catch (Exception ex)
			{
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Failed to stop one of the services\r\n" + ex.Message, true);
				});
				return false;
			}
			return true;
		}
		/// <summary>
		/// MySQL is not started here; the caller starts it first so these services find the
		/// database up. The first exception returns false and services after it stay stopped.
		/// </summary>
		private bool StartServices()
		{
			try
			{
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Starting QueryServer Service if it is installed");
				});
				if (ServiceInstaller.ServiceIsInstalled("QueryServer"))
				{
					ServiceInstaller.StartService("QueryServer");
				}
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Starting SyncServer if it is installed");
					m_LogP.rtbAdd("This may take up to a minute to start, PLEASE WAIT", tsm.Todo);
				});
				if (ServiceInstaller.ServiceIsInstalled("SyncServer"))
				{
					ServiceInstaller.StartService("SyncServer");
				}
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Starting WPDS Service if it is installed");
					m_LogP.rtbAdd("This may take up to a minute to start, PLEASE WAIT", tsm.Todo);
				});
				if (ServiceInstaller.ServiceIsInstalled("WPDS"))
				{
					ServiceInstaller.StartService("WPDS");
				}
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Starting Web Portal Service if it is installed");
				});
				if (ServiceInstaller.ServiceIsInstalled("WebPortal2"))
				{
					ServiceInstaller.StartService("WebPortal2");
				}
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Starting DataServer Service if it is installed");
					m_LogP.rtbAdd("This may take up to a minute to start, PLEASE WAIT", tsm.Todo);
				});
				if (ServiceInstaller.ServiceIsInstalled("xDataServer"))
				{
					ServiceInstaller.StartService("xDataServer");
				}
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Starting xEngine Service if it is installed");
				});
				if (ServiceInstaller.ServiceIsInstalled("xEngine"))
				{
					ServiceInstaller.StartService("xEngine");
				}
			}
			catch (Exception ex)
			{
				this.InvokeIfRequired(code =>
				{
					m_LogP.rtbAdd("Failed to start one of the services\r\n" + ex.Message, true);
				});
				return false;
			}
			return true;
		}
		#endregion
		#region "Misc"
		/// <summary>
		/// Cancel keeps any earlier path; otherwise both the field and the text box take the chosen
		/// folder.
		/// </summary>
		private void btn_Browse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog fbd = new FolderBrowserDialog())
			{
				DialogResult result = fbd.ShowDialog();
				if (result == DialogResult.Cancel)
				{
					return;
				}
				m_DbBackupPath = fbd.SelectedPath;
				tb_BackUpPath.Text = m_DbBackupPath;
			}
		}
		#endregion
		/// <summary>
		/// Done becomes visible only after a run completes, so this is the normal way out after
		/// success.
		/// </summary>
		private void btn_Done_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
