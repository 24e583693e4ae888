/*
 * Drives the running program through its UI thread. It checks the migration window's title and
 * owner, cancelling the main window's worker, and how the window's start-up depends on the MySQL
 * service. It also covers the Browse folder dialog and the first checks of Start Migration. Browse
 * clicks the button with BeginInvoke, finds the dialog as the only other visible form, clicks the
 * button chosen by a callback and waits for the click handler to return. Controls flattens a
 * control tree depth-first, parent before children.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MySql8Update.Tests.App;

namespace MySql8Update.Tests
{
	public class WindowTests
	{
		[Fact]
		public void StartOpensTheMainWindowAndUpgradeOpensTheMigrationWindowThatDoneCloses()
		{
			Assert.Equal("MySQL 5.5 to 8.0 Upgrade", Ui(() => Main.Text));
			MigrateMySqlToV8 m = Upgrade();
			Assert.True(Ui(() => m.Visible && m.Owner == Main));
			Done(m);
			Assert.Empty(Ui(() => Application.OpenForms.OfType<MigrateMySqlToV8>().ToList()));
		}

		[Fact]
		public void CancelStopsTheBusyWorkerOnly()
		{
			BackgroundWorker worker = Get<BackgroundWorker>(Main, "backgroundWorker");
			bool cancelled = false;
			worker.DoWork += (s, e) =>
			{
				while (!worker.CancellationPending)
				{
					System.Threading.Thread.Sleep(10);
				}
				e.Cancel = true;
			};
			worker.RunWorkerCompleted += (s, e) => cancelled = e.Cancelled;
			// This first cancel comes while the worker is idle and must neither throw nor spoil
			// the run that follows.
			Call(Main, "btnCancel_Click", null, EventArgs.Empty);
			// Started on the UI thread, so RunWorkerCompleted is raised back on that thread.
			Ui(() => { worker.RunWorkerAsync(); return 0; });
			Call(Main, "btnCancel_Click", null, EventArgs.Empty);
			// cancelled becomes true only when the handler saw CancellationPending and set
			// e.Cancel.
			Until(() => cancelled && !worker.IsBusy);
		}

		[Fact]
		public void ShownEnablesStartOnlyWithTheMySqlService()
		{
			// A RUNNING state file makes MYSQL_TORSALOR count as installed when the window starts.
			File.WriteAllText(Path.Combine(Services, "MYSQL_TORSALOR"), "RUNNING");
			MigrateMySqlToV8 m = Upgrade();
			try
			{
				Assert.True(Ui(() => Get<Button>(m, "btn_StartMigration").Enabled));
				string logDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "TorsaLor", "MigrateLog");
				// The most recently written log file is taken to be the one this window just
				// created.
				string logFile = new DirectoryInfo(logDir).GetFiles().OrderBy(f => f.LastWriteTimeUtc).Last().FullName;
				Assert.Contains("Working Dir: ", Log(m));
				Assert.Contains("Working Dir: " + Path.GetDirectoryName(typeof(MigrateMySqlToV8).Assembly.Location), File.ReadAllText(logFile));
			}
			finally
			{
				Done(m);
			}
			// Without the service file, the window must report that migration is impossible and
			// keep Start disabled.
			File.Delete(Path.Combine(Services, "MYSQL_TORSALOR"));
			m = Upgrade();
			try
			{
				Until(() => Log(m).Contains("YOU CANNOT MIGRATE ON THIS COMPUTER AS THERE IS NO MYSQL"));
				Assert.False(Ui(() => Get<Button>(m, "btn_StartMigration").Enabled));
			}
			finally
			{
				Done(m);
			}
		}

		[Fact]
		public void BrowsePutsThePickedFolderInTheBoxAndCancelKeepsIt()
		{
			MigrateMySqlToV8 m = Upgrade();
			try
			{
				string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				Browse(m, dialog =>
				{
					TreeView tree = Controls(dialog).OfType<TreeView>().Single();
					// Selects the Personal node among the children of the dialog's root nodes.
					tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => n.Text == "Personal");
					return "OK";
				});
				Assert.Equal(personal, Ui(() => Get<TextBox>(m, "tb_BackUpPath").Text));
				// Cancel must leave both the box and m_DbBackupPath unchanged.
				Browse(m, dialog => "Cancel");
				Assert.Equal(personal, Ui(() => Get<TextBox>(m, "tb_BackUpPath").Text));
				Assert.Equal(personal, Get<string>(m, "m_DbBackupPath"));
			}
			finally
			{
				Done(m);
			}
		}

		static void Browse(MigrateMySqlToV8 m, Func<Form, string> choose)
		{
			bool closed = false;
			m.BeginInvoke(new Action(() =>
			{
				Get<Button>(m, "btn_Browse").PerformClick();
				closed = true;
			}));
			Form dialog = null;
			// The dialog is any visible form other than the two application windows.
			Until(() => (dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Main && f != m && f.Visible)) != null);
			Ui(() =>
			{
				string button = choose(dialog);
				Controls(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();
				return 0;
			});
			// closed becomes true only after PerformClick returns, that is once the dialog has
			// closed.
			Until(() => closed);
		}

		static Control[] Controls(Control c)
		{
			// For a panel holding one button this gives the panel followed by the button.
			return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x))).ToArray();
		}

		[Fact]
		public void StartMigrationAsksForAPathThenStopsAtTheDiskCheck()
		{
			File.WriteAllText(Path.Combine(Services, "MYSQL_TORSALOR"), "RUNNING");
			MigrateMySqlToV8 m = Upgrade();
			string cwd = Environment.CurrentDirectory;
			try
			{
				string before = Log(m);
				Call(m, "btn_StartMigration_Click", null, EventArgs.Empty);
				// With no path, the click only logs one line and leaves Start enabled.
				Assert.Equal(before + "Please select a Back-up path" + Environment.NewLine, Log(m));
				Assert.True(Ui(() => Get<Button>(m, "btn_StartMigration").Enabled));

				// Off Windows the program's C:\ paths fall under the working folder, and no drive C: is found.
				Environment.CurrentDirectory = Temp();
				// With these folders present, the run gets as far as the disk check.
				Directory.CreateDirectory(Path.Combine("C:\\", "Program Files", "MySQL", "Data"));
				Directory.CreateDirectory(Path.Combine("C:\\", "Program Files", "MySQL", "MySQL Server 5.5", "bin"));
				string backup = Temp();
				Ui(() => Get<TextBox>(m, "tb_BackUpPath").Text = backup);
				Call(m, "btn_StartMigration_Click", null, EventArgs.Empty);
				Until(() => Log(m).Contains("Insufficient free disk space to perform the Migration"));
				// The path is stored even though the run stops there, and neither cloning nor
				// backup begins.
				Assert.Equal(backup, Get<string>(m, "m_DbBackupPath"));
				Assert.DoesNotContain("Cloning", Log(m));
				Assert.DoesNotContain("Backing up", Log(m));
			}
			finally
			{
				// Restores the working folder changed above, since every test shares this process.
				Environment.CurrentDirectory = cwd;
				File.Delete(Path.Combine(Services, "MYSQL_TORSALOR"));
				Done(m);
			}
		}
	}
}
