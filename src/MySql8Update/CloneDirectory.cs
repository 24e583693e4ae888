using System;
using System.IO;
using System.Threading.Tasks;
using xLab.Enums;

namespace DirectoryClone
{
	public static class CloneDirectory
	{
		/// <summary>
		/// Copies the whole tree under source to destination, overwriting. START_PROGRESS carries the
		/// number of files in v1, PROGRESS follows each file copied (v1 files copied, v2 files in all),
		/// then COMPLETE; any exception gives EXCEPTION with its message and false.
		/// </summary>
		public static Task<bool> CloneDirAsync(string source, string destination, Action<State, string, long, long> stateChanged)
		{
			return Task.Run(() =>
			{
				try
				{
					string[] files = Directory.GetFiles(source, "*", SearchOption.AllDirectories);
					stateChanged(State.START_PROGRESS, source, files.Length, 0);
					Directory.CreateDirectory(destination);
					foreach (string dir in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
					{
						Directory.CreateDirectory(Path.Combine(destination, Relative(source, dir)));
					}
					long copied = 0;
					foreach (string file in files)
					{
						File.Copy(file, Path.Combine(destination, Relative(source, file)), true);
						stateChanged(State.PROGRESS, file, ++copied, files.Length);
					}
					stateChanged(State.COMPLETE, destination, copied, files.Length);
					return true;
				}
				catch (Exception ex)
				{
					stateChanged(State.EXCEPTION, ex.Message, 0, 0);
					return false;
				}
			});
		}

		static string Relative(string root, string path)
		{
			return path.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
		}
	}
}
