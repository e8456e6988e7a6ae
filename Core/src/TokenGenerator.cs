using System;
using System.Text;

namespace Core
{
    /// <summary>
    /// Stand-in for the sign-in service's token maker: builds a plain, unsigned token from the
    /// user, address and rights, that the data servers may read. It grants nothing by itself.
    /// </summary>
    public class TokenGenerator
    {
        public string CreateAuthenticationToken(string ipAddress, string userId, string[] rights)
        {
            string payload = userId + "|" + ipAddress + "|" + string.Join(",", rights ?? new string[0]) + "|" +
                             DateTime.UtcNow.Ticks;
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(payload));
        }
    }
}
