/*
 * Holds a login result: a short status code and four strings. CopyData copies text,
 * password-reset, days-left and login-time from zero-terminated native strings in that order and
 * returns 1 once all four are assigned; siLoginStatus is not set there.
 */
namespace Nest
{
	public class sLoginResponse
	{
		public short siLoginStatus;

		public string Str_Text;

		public string Str_PasswordReset;

		public string Str_DaysLeft;

		public string Str_LoginTime;

		public sLoginResponse()
		{
		}

		public unsafe int CopyData(sbyte* pText, sbyte* pPasswordReset, sbyte* pDaysLeft, sbyte* pLoginTime)
		{
			if ((Str_Text = new string(pText)) == null)
			{
				return 0;
			}
			if ((Str_PasswordReset = new string(pPasswordReset)) == null)
			{
				return 0;
			}
			if ((Str_DaysLeft = new string(pDaysLeft)) == null)
			{
				return 0;
			}
			if ((Str_LoginTime = new string(pLoginTime)) == null)
			{
				return 0;
			}
			return 1;
		}

		public void ReleaseResources()
		{
		}
	}
}
