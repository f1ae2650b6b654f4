using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MELNELIN.eInspection.Utilities
{
    /// <summary>Small text helpers of the business layers.</summary>
    public static class Helper
    {
        /// <summary>
        /// Fills a message template: each pair's key (e.g. "&lt;%UnitStatus%&gt;") is replaced by its
        /// value, in list order. A null template gives "".
        /// </summary>
        public static string CreateMessage(string template, List<KeyValuePair<string, string>> replacements)
        {
            string message = template ?? string.Empty;
            if (replacements != null)
            {
                foreach (KeyValuePair<string, string> replacement in replacements)
                {
                    if (!string.IsNullOrEmpty(replacement.Key))
                        message = message.Replace(replacement.Key, replacement.Value ?? string.Empty);
                }
            }
            return message;
        }

        /// <summary>True when the text is one plain e-mail address (name@domain.tld).</summary>
        public static bool ValidateEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return false;
            return Regex.IsMatch(email.Trim(), @"^[^@\s,;]+@[^@\s,;]+\.[^@\s,;]+$");
        }
    }
}
