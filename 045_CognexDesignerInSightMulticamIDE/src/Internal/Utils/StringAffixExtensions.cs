namespace Cognex.Designer.InSight.Multicam.IDE.Internal.Utils
{
    /// <summary>
    /// Strips a known start or end from a text (a type name's namespace, its resource suffix).
    /// </summary>
    internal static class StringAffixExtensions
    {
        /// <summary>The text without the prefix when it starts with it (ordinal); else the text as it is.</summary>
        public static string RemovePrefix(this string text, string prefix)
        {
            if (text == null || string.IsNullOrEmpty(prefix) || !text.StartsWith(prefix, System.StringComparison.Ordinal))
            {
                return text;
            }
            return text.Substring(prefix.Length);
        }

        /// <summary>The text without the postfix when it ends with it (ordinal); else the text as it is.</summary>
        public static string RemovePostFix(this string text, string postfix)
        {
            if (text == null || string.IsNullOrEmpty(postfix) || !text.EndsWith(postfix, System.StringComparison.Ordinal))
            {
                return text;
            }
            return text.Substring(0, text.Length - postfix.Length);
        }
    }
}
