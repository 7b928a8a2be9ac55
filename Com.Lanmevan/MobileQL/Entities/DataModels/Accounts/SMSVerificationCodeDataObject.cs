/*
 * Builds and renews SMS verification records. Each record has a purpose, a phone, a code, a
 * creation time, a 20-minute expiry and a RenewableTime that moves further out as RenewCount
 * rises. Create and CreateWithVerificationCode start a record with count zero and a 60-second
 * renew window; they differ only in whether the code is random or supplied. Renew and
 * RenewWithVerificationCode change the passed record in place and return it. All times come from
 * DateTime.Now, so they are local time.
 */
using System;
using System.Linq;
using System.Text;

namespace Com.Lanmevan.MobileQL.Entities.DataModels.Accounts
{
    public class SMSVerificationCodeDataObject : Com.Lanmevan.Foundation.Types.DataObject
    {
        public const int RENEWABLE_INTERVAL_SECONDS = 60;
        public const string PURPOSE_REGISTER = "REGISTER";
        public const string PURPOSE_FORGET_PASSWORD = "FORGET_PASSWORD";
        private const string DIGIT_CHARSET = "1234567890";

        /// <summary>
        /// Returns null for zero or negative length. Otherwise each random byte is mapped to a
        /// digit by remainder: byte 23 gives index 3, the character 4, and byte 9 gives 0.
        /// </summary>
        private static string RandomVerificationCode(int length)
        {
            if (length <= 0)
                return null;

            var randomNumberBytes = new byte[length];
            System.Security.Cryptography.RandomNumberGenerator.Fill(randomNumberBytes);
            char[] identifier = new char[length];
            for (int i = 0; i < identifier.Length; i++)
            {
                var index = randomNumberBytes[i] % DIGIT_CHARSET.Length;
                identifier[i] = DIGIT_CHARSET[index];
            }
            return new string(identifier);
        }

        public static SMSVerificationCodeDataObject Create(string phone, string purpose)
        {
            var now = DateTime.Now;
            return new SMSVerificationCodeDataObject()
            {
                CreateTime = now,
                ExpiryTime = now.AddMinutes(20),
                Phone = phone,
                VerificationCode = RandomVerificationCode(4),
                Purpose = purpose,
                RenewableTime = now.AddSeconds(RENEWABLE_INTERVAL_SECONDS),
                RenewCount = 0
            };
        }

        public static SMSVerificationCodeDataObject CreateWithVerificationCode(string phone, string purpose, string verificationCode)
        {
            var now = DateTime.Now;
            return new SMSVerificationCodeDataObject()
            {
                CreateTime = now,
                ExpiryTime = now.AddMinutes(20),
                Phone = phone,
                VerificationCode = verificationCode,
                Purpose = purpose,
                RenewableTime = now.AddSeconds(RENEWABLE_INTERVAL_SECONDS),
                RenewCount = 0
            };
        }

        public static SMSVerificationCodeDataObject Renew(SMSVerificationCodeDataObject data)
        {
            DateTime now = DateTime.Now;
            // The count resets to zero only when both the expiry and the renew window have passed;
            // otherwise it goes up by one. Renew does not refuse calls made before RenewableTime,
            // needs a non-null record and leaves CreateTime unchanged.
            if (data.ExpiryTime < now && data.RenewableTime < now)
                data.RenewCount = 0;
            else
                data.RenewCount++;

            data.ExpiryTime = now.AddMinutes(20);
            data.VerificationCode = RandomVerificationCode(4);

            // Integer division widens the window every five renewals: counts 0 to 4 give 60
            // seconds, 5 to 9 give 660, and 10 to 14 give 1260.
            int renewLifeSeconds = ((data.RenewCount / 5) * 10 * RENEWABLE_INTERVAL_SECONDS) + RENEWABLE_INTERVAL_SECONDS;
            data.RenewableTime = now.AddSeconds(renewLifeSeconds);
            return data;
        }

        public static SMSVerificationCodeDataObject RenewWithVerificationCode(SMSVerificationCodeDataObject data, string verificationCode)
        {
            DateTime now = DateTime.Now;
            if (data==null)
            {
                return null;
            }

            // When both times have passed, this returns null instead of resetting, so the caller
            // must create a new record. Otherwise CreateTime also moves to now.
            if (data.ExpiryTime < now && data.RenewableTime < now)
                return null;

            data.CreateTime = now;
            data.ExpiryTime = now.AddMinutes(20);
            data.VerificationCode = verificationCode;
            data.RenewCount++;

            int renewLifeSeconds = ((data.RenewCount / 5) * 10 * RENEWABLE_INTERVAL_SECONDS) + RENEWABLE_INTERVAL_SECONDS;
            data.RenewableTime = now.AddSeconds(renewLifeSeconds);
            return data;
        }

        /// <summary>
        /// Each instance gets a fresh Guid unless a value is assigned.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        public SMSVerificationCodeDataObject() : base()
        {

        }

        public string Purpose { get; set; }

        public string Phone { get; set; }

        public string VerificationCode { get; set; }

        public DateTime CreateTime { get; set; }

        public DateTime ExpiryTime { get; set; }

        public int RenewCount { get; set; }

        public DateTime RenewableTime { get; set; }
    }
}
