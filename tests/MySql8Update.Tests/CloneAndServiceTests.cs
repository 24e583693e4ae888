/*
 * Tests the directory clone and the window's service stop and start. The clone test builds a
 * nested tree of three files and seeds a conflicting my.ini in the destination. It then checks the
 * reported states, the overwrite and the deep copy, and that a missing source yields only
 * EXCEPTION. The service test writes state files into the Services folder, which App hands to sc
 * through SC_SERVICES. It then checks that StopServices stops all four services and StartServices
 * restarts all but the MySQL one.
 */
using System.Collections.Generic;
using System.IO;
using DirectoryClone;
using xLab.Enums;
using Xunit;
using static MySql8Update.Tests.App;

namespace MySql8Update.Tests
{
	public class CloneAndServiceTests
	{
		[Fact]
		public void CloneDirAsyncCopiesTheNestedTreeOrReportsTheException()
		{
			string source = Temp(), destination = Temp();
			Directory.CreateDirectory(Path.Combine(source, "bin", "lib"));
			File.WriteAllText(Path.Combine(source, "my.ini"), "ini");
			File.WriteAllText(Path.Combine(source, "bin", "mysqld.exe"), "exe");
			File.WriteAllText(Path.Combine(source, "bin", "lib", "plugin.dll"), "dll");
			// Old content that the copy has to overwrite.
			File.WriteAllText(Path.Combine(destination, "my.ini"), "old");
			var states = new List<string>();
			Assert.True(CloneDirectory.CloneDirAsync(source, destination, (s, msg, v1, v2) => states.Add(s + " " + v1)).Result);
			// v1 counts files: three files give a start of 3, three steps of 1 to 3, then COMPLETE
			// with 3.
			Assert.Equal(new[] { "START_PROGRESS 3", "PROGRESS 1", "PROGRESS 2", "PROGRESS 3", "COMPLETE 3" }, states);
			Assert.Equal("ini", File.ReadAllText(Path.Combine(destination, "my.ini")));
			Assert.Equal("dll", File.ReadAllText(Path.Combine(destination, "bin", "lib", "plugin.dll")));

			states.Clear();
			Assert.False(CloneDirectory.CloneDirAsync(Path.Combine(source, "missing"), destination, (s, msg, v1, v2) => states.Add(s.ToString())).Result);
			Assert.Equal(new[] { State.EXCEPTION.ToString() }, states);
		}

		[Fact]
		public void StopAndStartServicesSkipTheServicesThatAreNotInstalled()
		{
			foreach (string name in new[] { "WebPortal2", "xEngine", "QueryServer", "MYSQL_TORSALOR" })
			{
				File.WriteAllText(Path.Combine(Services, name), "RUNNING");
			}
			MigrateMySqlToV8 m = Upgrade();
			try
			{
				Assert.True((bool)Call(m, "StopServices"));
				foreach (string name in new[] { "WebPortal2", "xEngine", "QueryServer", "MYSQL_TORSALOR" })
				{
					Assert.Equal("STOPPED", File.ReadAllText(Path.Combine(Services, name)).Trim());
				}
				Assert.True((bool)Call(m, "StartServices"));
				foreach (string name in new[] { "WebPortal2", "xEngine", "QueryServer" })
				{
					Assert.Equal("RUNNING", File.ReadAllText(Path.Combine(Services, name)).Trim());
				}
				Assert.Equal("STOPPED", File.ReadAllText(Path.Combine(Services, "MYSQL_TORSALOR")).Trim());
				// xDataServer has no file, so it counts as not installed and neither call creates
				// one.
				Assert.False(File.Exists(Path.Combine(Services, "xDataServer")));
				Assert.Contains("Stopping SyncServer Service if it is installed", Log(m));
			}
			finally
			{
				// Clears the service files so later tests start with no services installed.
				foreach (string name in Directory.GetFiles(Services))
				{
					File.Delete(name);
				}
				Done(m);
			}
		}
	}
}
