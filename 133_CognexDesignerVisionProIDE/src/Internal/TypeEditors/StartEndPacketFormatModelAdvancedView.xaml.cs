/*
 * Shows the advanced settings of a start/end frame packet splitter held in a typed Value
 * dependency property. The simple view opens it in a dialog and hands it the very splitter object
 * it is editing, not a copy.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.VisionPro.Devices;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    public partial class StartEndPacketFormatModelAdvancedView : UserControl
    {
        public static readonly DependencyProperty ValueProperty;
        public StartEndFramePacketSplitter Value
        {
            get { return (StartEndFramePacketSplitter)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        static StartEndPacketFormatModelAdvancedView()
        {
            ValueProperty = DependencyProperty.Register("Value", typeof(StartEndFramePacketSplitter), typeof(StartEndPacketFormatModelAdvancedView));
        }
        public StartEndPacketFormatModelAdvancedView()
        {
            this.InitializeComponent();
        }
    }
}
