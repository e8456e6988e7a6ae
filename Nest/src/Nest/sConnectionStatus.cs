/*
 * Holds two short codes, siEngine and siStatus; no logic.
 */
namespace Nest
{
	public class sConnectionStatus
	{
		public short siEngine;

		public short siStatus;

		public sConnectionStatus()
		{
		}
	}
}
