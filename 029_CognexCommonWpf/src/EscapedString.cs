/*
 * Supplies a XAML markup extension that returns its string argument after three substring
 * replacements, each string pair fetched by index through GetString. The constructor stores the
 * argument in Value, which ProvideValue reads at evaluation; a null Value throws.
 */
using System;

namespace Cognex.Common.Wpf
{
    using System.Windows.Markup;
    using System.Runtime.CompilerServices;

    [MarkupExtensionReturnType(typeof(string))]
    public class EscapedString : MarkupExtension
    {
        private string value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EscapedString(string stringValue){
            this.Value = stringValue;
        }

        /// <summary>
        /// Links Value to the constructor parameter, so XAML writers can emit it positionally.
        /// </summary>
        [ConstructorArgument("stringValue")]
        public string Value {
            [MethodImpl (MethodImplOptions.NoInlining)] get {
                return this.value;
            }
            [MethodImpl (MethodImplOptions.NoInlining)] set {
                this.value = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var s = this.Value;
            if (s == null) {
                throw new InvalidOperationException(GetString(0));
            }

            // Replacements run in sequence, so a later one also sees text an earlier one inserted.
            return
                s.Replace(GetString(40),     GetString(48))
                 .Replace(GetString(54),     GetString(62))
                 .Replace(GetString(68),     GetString(76));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetString(int index) {
            return (string)Od6SvP52dmKIR0pLUE.BMJvwLIEkYIP7X1rmY.PhvAaRfeOH(index);
        }
    }
}
