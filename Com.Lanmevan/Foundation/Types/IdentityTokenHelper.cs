using Com.Lanmevan.Foundation.Exceptions;
using NLog;

namespace Com.Lanmevan.Foundation.Types
{
    public class IdentityTokenHelper
    {
        private static readonly Logger m_Logger = LogManager.GetLogger(typeof(IdentityTokenHelper).FullName);
        /// <summary>
        /// The signing key comes from the setting LANMEVAN_TOKEN_KEY; without it, each process draws its own.
        /// </summary>
        private static readonly string KEY = System.Environment.GetEnvironmentVariable("LANMEVAN_TOKEN_KEY") ?? System.Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(32));
        private const string SPLIT = "#";

        /// <summary>
        /// Verify token
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static bool IsValidToken(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return false;
            }

            try
            {
                string[] tokens = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(token)).Split(SPLIT);
                if (tokens.Length < 2)
                {
                    return false;
                }

                string userId = string.Join(SPLIT, tokens, 0, tokens.Length - 1);
                string md5 = tokens[tokens.Length - 1];
                string correctMd5 = GetMd5Hash($"{userId}{SPLIT}{KEY}");
                return correctMd5.Equals(md5, System.StringComparison.OrdinalIgnoreCase);
            }
            catch (System.Exception ex)
            {
                m_Logger.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Get user id from token
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string GetUserId(string token)
        {
            if (string.IsNullOrEmpty(token))
            {
                return null;
            }

            try
            {
                string[] tokens = System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(token)).Split(SPLIT);
                if (tokens.Length < 2)
                {
                    return null;
                }

                string userId = string.Join(SPLIT, tokens, 0, tokens.Length - 1);
                string md5 = tokens[tokens.Length - 1];
                string correctMd5 = GetMd5Hash($"{userId}{SPLIT}{KEY}");
                if (!correctMd5.Equals(md5, System.StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                return userId;
            }
            catch (System.Exception ex)
            {
                m_Logger.Error(ex);
                return null;
            }
        }

        public static string GetMd5Hash(string input)
        {
            // Create a new MD5 instance.
            using (System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create())
            {
                // Convert the input string to a byte array and compute the hash.
                byte[] data = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));

                // Create a new Stringbuilder to collect the bytes
                // and create a string.
                System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                // Loop through each byte of the hashed data 
                // and format each one as a hexadecimal string.
                for (int i = 0; i < data.Length; i++)
                {
                    sBuilder.Append(data[i].ToString("x2"));
                }

                // Return the hexadecimal string.
                return sBuilder.ToString();
            }
        }

        public static bool VerifyMd5Hash(string input, string hash)
        {
            // Hash the input.
            string hashOfInput = GetMd5Hash(input);

            // Create a StringComparer an compare the hashes.
            System.StringComparer comparer = System.StringComparer.OrdinalIgnoreCase;

            if (comparer.Compare(hashOfInput, hash) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string GetToken(string userId)
        {
            if (string.IsNullOrEmpty(userId))
            {
                throw new ErrorCodeException(10012, nameof(userId));
            }
            string s = $"{userId}{SPLIT}{KEY}";
            string md5 = GetMd5Hash(s);
            return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes($"{userId}{SPLIT}{md5}"));
        }

        public static int GetId()
        {
            return System.Security.Cryptography.RandomNumberGenerator.GetInt32(int.MaxValue);
        }
    }
}
