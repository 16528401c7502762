/*
 * Hosts the advanced editing controls for a start/end frame packet splitter, exposed through the
 * Value dependency property. The simple view opens this control in a dialog and hands it its own
 * splitter object, so both views work on the same instance.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.VisionPro.Devices;


namespace Cognex.Designer.VisionPro.IDE.Internal.TypeEditors
{
    /// <summary>
    /// The view for StartEndFramePacketSplitter for advanced interface.
    /// </summary>
    public partial class StartEndPacketFormatModelAdvancedView : UserControl
    {
        #region Value DependencyProperty

        public StartEndFramePacketSplitter Value
        {
            get { return (StartEndFramePacketSplitter)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so Value stays null until something assigns it.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value),
            typeof (StartEndFramePacketSplitter),
            typeof (StartEndPacketFormatModelAdvancedView));

        #endregion

        #region Constructor

        public StartEndPacketFormatModelAdvancedView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
