/*
 * Shared test harness. Its static constructor puts the nearest stubs folder first on PATH and
 * points SC_SERVICES at a fresh temp folder. It then runs the program's private Main on a
 * background STA thread and waits for the first form's handle. Ui runs work on that form's thread,
 * and Until polls a condition there for up to a minute. Get and Call reach private fields and
 * methods through reflection, while Upgrade and Done open and close the migration window.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySql8Update;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MySql8Update.Tests
{
	/// <summary>
	/// Starts the program through Program.Main on one UI thread and runs the tests' form work on it.
	/// Services live in a folder of the sc stand-in's.
	/// </summary>
	static class App
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
		public static readonly string Services = Temp();
		public static readonly Form Main;

		static App()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Climbs parent folders from the test output folder until one of them contains stubs.
			while (!Directory.Exists(Path.Combine(dir, "stubs")))
			{
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			}
			Environment.SetEnvironmentVariable("PATH", Path.Combine(dir, "stubs") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
			Environment.SetEnvironmentVariable("SC_SERVICES", Services);
			MethodInfo main = typeof(WindowsFormsApp1.frmMySQLUpdate).Assembly.GetType("WindowsFormsApp1.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
			Thread ui = new Thread(() => main.Invoke(null, null)) { IsBackground = true };
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			// Invoke on Main needs a window handle, so the wait covers IsHandleCreated as well as
			// the form existing.
			SpinWait.SpinUntil(() => Application.OpenForms.Count > 0 && Application.OpenForms[0].IsHandleCreated, 30000);
			Main = Application.OpenForms[0];
		}

		public static string Temp()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		public static T Ui<T>(Func<T> f)
		{
			return (T)Main.Invoke(f);
		}

		public static void Until(Func<bool> condition)
		{
			Assert.True(SpinWait.SpinUntil(() => Ui(condition), 60000), "timed out");
		}

		public static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, Any).GetValue(o);
		}

		public static object Call(object o, string method, params object[] args)
		{
			return Ui(() => o.GetType().GetMethod(method, Any).Invoke(o, args));
		}

		public static string Log(MigrateMySqlToV8 m)
		{
			return Ui(() => Get<RichTextBox>(m, "rtb_Progress").Text);
		}

		/// <summary>
		/// Clicks Upgrade on the main window and returns the migration window it opens, once shown.
		/// </summary>
		public static MigrateMySqlToV8 Upgrade()
		{
			// BeginInvoke returns at once, so the test thread is not held while the click handler
			// runs.
			Main.BeginInvoke(new Action(() => Get<Button>(Main, "btn_Upgrade").PerformClick()));
			MigrateMySqlToV8 m = null;
			Until(() => (m = Application.OpenForms.OfType<MigrateMySqlToV8>().FirstOrDefault()) != null);
			// Also waits for the first log line, so the window's start-up output is present before
			// a test reads it.
			Until(() => Get<RichTextBox>(m, "rtb_Progress").Text.Length > 0);
			return m;
		}

		public static void Done(MigrateMySqlToV8 m)
		{
			Call(m, "btn_Done_Click", null, EventArgs.Empty);
			Until(() => m.IsDisposed);
		}
	}
}
