/*
 * Holds a short error code and its message text; no logic.
 */
namespace Nest
{
	public class sError
	{
		public short siErrorCode;

		public string Str_ErrorMsg;

		public sError()
		{
		}
	}
}
