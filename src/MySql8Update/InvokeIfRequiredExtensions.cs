using System;
using System.ComponentModel;

namespace Extensions
{
	public static class InvokeIfRequiredExtensions
	{
		/// <summary>
		/// Runs the action on the thread that owns the control, through Invoke when called from another thread.
		/// </summary>
		public static void InvokeIfRequired<T>(this T control, Action<T> action) where T : ISynchronizeInvoke
		{
			if (control.InvokeRequired)
			{
				control.Invoke(action, new object[] { control });
				return;
			}
			action(control);
		}
	}
}
