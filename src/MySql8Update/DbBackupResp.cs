/*
 * Result of a backup: whether it succeeded, with a message.
 */
namespace BackUpMySqlDb
{
	public class DbBackupResp
	{
		public bool Success { get; set; }
		public string Message { get; set; }
	}
}
