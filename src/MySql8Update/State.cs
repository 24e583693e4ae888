/*
 * Stages CloneDirAsync reports: start, each file, completion or exception.
 */
namespace xLab.Enums
{
	public enum State
	{
		START_PROGRESS,
		PROGRESS,
		COMPLETE,
		EXCEPTION
	}
}
