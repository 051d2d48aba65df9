/*
 * Update state stored on each TSVFile: ready, working, or failed.
 */
namespace MIVEFEN.GoogleDriveAccess
{
	public enum FileUpdateStatus
	{
		Ready,
		Working,
		Error
	}
}
