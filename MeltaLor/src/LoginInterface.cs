/*
 * Plain data holders for an account record and a login reply; only AccountMaster adds behaviour, a
 * one-line ToString of its four fields.
 */
using System;

namespace MeltaLor
{
    public class AccountMaster
    {
        public string AccountId { get; set; }

        public string AccountName { get; set; }

        public string ClientStatus { get; set; }

        public string ClientContext { get; set; }

        public override string ToString()
        {
            // A null property prints as empty text, since interpolation formats null as empty.
            return $"AccountId: {AccountId}, AccountName: {AccountName}, Status: {ClientStatus}, Context: {ClientContext}";
        }
    }
    public class LoginResponse
    {
        public string ReasonText { get; set; }
        public Int16 LoginStatus { get; set; }
        public string PasswordReset { get; set; }
        public string DaysLeft { get; set; }
    }
}
