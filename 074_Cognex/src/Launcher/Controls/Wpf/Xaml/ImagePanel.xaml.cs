namespace Cognex.Launcher.Controls.Wpf.Xaml
{
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;

    /// <summary>
    /// Defines the lookup special values.
    /// </summary>
    public static class LookupSpecialValues
    {
        /// <summary>
        /// A unique marker value indicating to use the Default value.
        /// </summary>
        public static readonly object Default = new object();

        /// <summary>
        /// A convenience for setting the value directly where considered readable code.
        /// </summary>
        public static readonly bool True = true;

        /// <summary>
        /// A convenience for setting the value directly where considered readable code.
        /// </summary>
        public static readonly bool False = false;

        /// <summary>
        /// A convenience for setting the value directly where the target type is a string and a blank value is desired.
        /// </summary>
        public static readonly string Blank = string.Empty;

        /// <summary>
        /// A unique marker value indicating to use a Null value.
        /// </summary>
        public static readonly object Null = new object();
    }
}
