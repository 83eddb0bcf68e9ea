/*
 * Builds a Guid from a string after removing every character that is not a hex digit, so braces,
 * hyphens and spaces are ignored. IsCorrectGuid reports whether that conversion succeeds.
 */
using System;
using System.Text.RegularExpressions;

namespace Brarovo.CashServer.PaymentSystem.Jetton
{
    internal static class GuidHelper
    {
        /// <summary>
        /// IgnoreCase keeps the upper-case letters A to F as well.
        /// </summary>
        private static readonly Regex regexUnnecessaryChars = new Regex("[^0-9a-f]",
            RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);

        public static bool IsCorrectGuid(string s)
        {
            try
            {
                CreateGuid(s);
                return true;
            }
            catch (FormatException) { }
            catch (OverflowException) { }
            // Reached when the stripped text has the wrong length or is not parseable as a Guid.
            return false;
        }

        public static Guid CreateGuid(string s)
        {
            return new Guid(regexUnnecessaryChars.Replace(s, ""));
        }
    }
}
