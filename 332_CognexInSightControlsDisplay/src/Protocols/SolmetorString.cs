namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Text tests the protocol settings use on names typed by the user (ASCII letters and digits).
    /// </summary>
    internal static class SolmetorString
    {
        /// <summary>True when the text is one or more decimal digits and nothing else.</summary>
        public static bool IsNumeric(string text)
        {
            return AllOf(text, c => c >= '0' && c <= '9');
        }

        /// <summary>True when the text is one or more ASCII letters or decimal digits and nothing else.</summary>
        public static bool IsAlphaNumeric(string text)
        {
            return AllOf(text, c => (c >= '0' && c <= '9') || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'));
        }

        /// <summary>True when the text holds no upper-case letter.</summary>
        public static bool IsLowerCase(string text)
        {
            return AllOf(text, c => !char.IsUpper(c));
        }

        private static bool AllOf(string text, global::System.Func<char, bool> test)
        {
            if (string.IsNullOrEmpty(text))
                return false;
            foreach (char c in text)
            {
                if (!test(c))
                    return false;
            }
            return true;
        }
    }
}
