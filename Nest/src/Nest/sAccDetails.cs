/*
 * Holds one account's id, name, client status and context strings; no logic.
 */
namespace Nest
{
	public class sAccDetails
	{
		public string Str_AccountId;

		public string Str_AccountName;

		public string Str_ClientStatus;

		public string Str_ClientContext;

		public sAccDetails()
		{
		}
	}
}
