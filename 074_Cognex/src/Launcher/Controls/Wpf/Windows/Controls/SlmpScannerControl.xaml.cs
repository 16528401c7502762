/*
 * Switches the host port spin box between hexadecimal and decimal entry as the user picks a tab,
 * and shows a hex marker label only in hex mode.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Launcher.Controls.Wpf.Windows.Controls
{
    /// <summary>
    /// SlmpScannerControl.xaml 的交互逻辑
    /// </summary>
    public partial class SlmpScannerControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SlmpScannerControl"/> class.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1200:UsingDirectivesMustBePlacedCorrectly", Justification = "Reviewed. Suppression is OK here.")]
        public SlmpScannerControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        ///  (Hex)
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1003:SymbolsMustBeSpacedCorrectly", Justification = "Reviewed. Suppression is OK here.")]
        private void HexPortTab_Selected(object sender, RoutedEventArgs e)
        {
            // HexLabel is null until InitializeComponent assigns it, so a Selected event raised
            // earlier changes nothing.
            if (this.HexLabel != null)
            {
                // The "X" format shows the value as uppercase hex, so 4096 displays as 1000.
                this.HostPortUpDown.FormatString = "X";
                // Parsing must match the display format, so typed "1000" reads back as 4096.
                this.HostPortUpDown.ParsingNumberStyle = NumberStyles.HexNumber;
                this.HexLabel.Visibility = Visibility.Visible;
            }
        }

        
        /// <summary>
        ///  (Int)
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1003:SymbolsMustBeSpacedCorrectly", Justification = "Reviewed. Suppression is OK here.")]
        private void IntPortTab_Selected(object sender, RoutedEventArgs e)
        {
            if (this.HexLabel != null)
            {
                // A null format string returns the display to plain decimal.
                this.HostPortUpDown.FormatString = null;
                this.HostPortUpDown.ParsingNumberStyle = NumberStyles.Number;
                // Hidden keeps the label's layout space, so nearby controls do not shift when tabs
                // change.
                this.HexLabel.Visibility = Visibility.Hidden;
            }
        }
    }
}
