using Cognex.Telvaren.Data;

namespace Cognex.Telvaren.Data.Implementation
{
    /// <summary>
    /// Validators that limit the characters an editable string accepts (see EditableStringValidator:
    /// null when the text passes, otherwise the message shown to the user).
    /// </summary>
    public static class TelvarenCharacterFilter
    {
        /// <summary>
        /// Letters, digits, spaces and printable punctuation or symbols; control characters are refused.
        /// </summary>
        public static readonly EditableStringValidator AlphaNumericSpecial = delegate(string text)
        {
            if (text == null)
                return null;
            foreach (char c in text)
            {
                if (!(char.IsLetterOrDigit(c) || char.IsPunctuation(c) || char.IsSymbol(c) || c == ' '))
                    return string.Format("The character '{0}' is not allowed here.", c);
            }
            return null;
        };
    }
}
