/*
 * Hashes a password joined with its salt: the combined text is UTF-8 encoded, digested with
 * SHA-256 and returned as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SollaVex.Data.Authentication
{
    public static class AuthenticationHelper
    {
        public static string CalculateHash(string clearTextPassword, string salt)
        {
            byte[] bytePassword = Encoding.UTF8.GetBytes(clearTextPassword + salt);

            SHA256Managed sha256 = new SHA256Managed();

            return Convert.ToBase64String(sha256.ComputeHash(bytePassword));
        }
    }
}
