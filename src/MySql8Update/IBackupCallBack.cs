namespace BackUpMySqlDb
{
	/// <summary>
	/// Receives what a running backup reports.
	/// </summary>
	public interface IBackupCallBack
	{
		void OnError(string message);
		void OnDataReceived(string message, bool fVerbose);
	}
}
