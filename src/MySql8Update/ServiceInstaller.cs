using System;
using System.Diagnostics;
using System.Threading;

namespace xEngine.Framework
{
	/// <summary>
	/// Queries, starts and stops Windows services through the sc command.
	/// </summary>
	public static class ServiceInstaller
	{
		public static bool ServiceIsInstalled(string serviceName)
		{
			return Sc("query", serviceName, out _) == 0;
		}

		public static void StartService(string serviceName)
		{
			SetState(serviceName, "start", "RUNNING");
		}

		public static void StopService(string serviceName)
		{
			SetState(serviceName, "stop", "STOPPED");
		}

		/// <summary>
		/// Does nothing when the service is already in the wanted state, else runs the command and
		/// polls until it is, throwing when it isn't within a minute.
		/// </summary>
		static void SetState(string serviceName, string command, string wanted)
		{
			if (IsInState(serviceName, wanted))
			{
				return;
			}
			Sc(command, serviceName, out _);
			DateTime until = DateTime.Now.AddMinutes(1);
			while (!IsInState(serviceName, wanted))
			{
				if (DateTime.Now > until)
				{
					throw new TimeoutException("Service " + serviceName + " is not " + wanted + " after a minute");
				}
				Thread.Sleep(500);
			}
		}

		static bool IsInState(string serviceName, string wanted)
		{
			Sc("query", serviceName, out string output);
			foreach (string line in output.Split('\n'))
			{
				if (line.Trim().StartsWith("STATE") && line.Contains(" " + wanted))
				{
					return true;
				}
			}
			return false;
		}

		static int Sc(string command, string serviceName, out string output)
		{
			ProcessStartInfo psi = new ProcessStartInfo("sc", command + " \"" + serviceName + "\"")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				CreateNoWindow = true
			};
			using (Process p = Process.Start(psi))
			{
				output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return p.ExitCode;
			}
		}
	}
}
