namespace Cognex.Telvaren.Controls.Serialization
{
    /// <summary>
    /// Telvaren control attribute names.
    /// </summary>
    public static class TelvarenControlAttributeNames
    {
        /// <summary>
        /// Margin attribute name.
        /// </summary>
        public const string Margin = "Margin";
        /// <summary>
        /// Content attribute name.
        /// </summary>
        public const string Content = "Content";
    }
}
