/*
 * Provides extension methods that protect and unprotect strings and byte arrays with Windows DPAPI
 * in LocalMachine scope. Data protected on one machine can be read only on that machine, but by
 * any account on it. Strings are encoded as UTF-16 and carried as Base64. Every method returns its
 * input unchanged on any exception, so a failure cannot be told apart from a pass-through.
 */
using System.Security.Cryptography;
using System.Text;
using System;

namespace Core
{
    public static class LocalDataCryptoExtension
    {
        public static string Crypt(this string text)
        {
            try
            {
                // Protected output is Base64, which is safe to store as text.
                return Convert.ToBase64String(ProtectedData.Protect(Encoding.Unicode.GetBytes(text), null, DataProtectionScope.LocalMachine));
            }
            catch (Exception)
            {
                return text;
            }
        }

        public static string Decrypt(this string text)
        {
            try
            {
                // Input that is not valid Base64 or was not protected on this machine comes back
                // unchanged, so stored plain text still reads correctly.
                return Encoding.Unicode.GetString(ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.LocalMachine));
            }
            catch (Exception)
            {
                return text;
            }
        }

        public static byte[] Crypt(this byte[] data)
        {
            try
            {
                // No extra entropy is used, so Decrypt needs only the same machine.
                return ProtectedData.Protect(data, null, DataProtectionScope.LocalMachine);
            }
            catch (Exception)
            {
                return data;
            }
        }

        public static byte[] Decrypt(this byte[] data)
        {
            try
            {
                return ProtectedData.Unprotect(data, null, DataProtectionScope.LocalMachine);
            }
            catch (Exception)
            {
                return data;
            }
        }
    }
}
