/*
 * Derives a 20-character transaction id from a SHA-512 hex digest of a random-object string joined
 * with the current time.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace PaymentSolution.Utils
{
    class PayUMoneyGateway
    {
        public string SendInformation(string Amount, string ProductInfo, string FirstName, string LastName, string Email)
        {
            try
            {
                var rand = new Random();
                var TransactionId = Generatehash512(rand.ToString() + System.DateTime.Now.ToString()).Substring(0, 20);
            }
            catch (Exception)
            {
                throw;
            }
            return "";
        }
        /// <summary>
        /// Hashes the UTF-8 bytes and writes each of the 64 digest bytes as two lowercase hex
        /// digits, giving 128 characters, so 20 characters cover the first 10 bytes.
        /// </summary>
        public string Generatehash512(string text)
        {
            byte[] message = Encoding.UTF8.GetBytes(text);
            SHA512Managed sha512 = new SHA512Managed();
            string hex = "";

            byte[] hashValue = sha512.ComputeHash(message);
            foreach (byte x in hashValue)
            {
                hex += String.Format("{0:x2}", x);
            }
            return hex;
        }
    }
}
