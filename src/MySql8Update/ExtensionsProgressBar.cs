using System.Windows.Forms;

namespace Extensions
{
	public static class ExtensionsProgressBar
	{
		/// <summary>
		/// Empties the bar and gives it a new maximum.
		/// </summary>
		public static void Reset(this ProgressBar pb, int maximum)
		{
			pb.Value = 0;
			pb.Maximum = maximum;
		}

		/// <summary>
		/// Moves the bar one step, never past its maximum.
		/// </summary>
		public static void Inc(this ProgressBar pb)
		{
			if (pb.Value < pb.Maximum)
			{
				pb.Value++;
			}
		}
	}
}
