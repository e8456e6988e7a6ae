/*
 * Holds market status text, exchange segment and status strings; no logic.
 */
namespace Nest
{
	public class sMktStatus
	{
		public string Str_Text;

		public string Str_ExchSeg;

		public string Str_MktStatus;

		public sMktStatus()
		{
		}

		public void ReleaseResources()
		{
		}
	}
}
