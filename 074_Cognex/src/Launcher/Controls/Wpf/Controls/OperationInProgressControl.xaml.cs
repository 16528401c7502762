/*
 * A user control with a waiting message and a cancel command, both exposed as dependency
 * properties for binding. DefaultMessage holds the localized text, but nothing here assigns it to
 * Message, whose default is null. Any display and cancel behaviour comes from the markup.
 */
namespace Cognex.Launcher.Controls.Wpf.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Cognex.Launcher.Controls.Wpf.Properties;

    /// <summary>
    /// Interaction logic for OperationInProgressControl.xaml
    /// </summary>
    public partial class OperationInProgressControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Read once when the type initializes, so a later change of UI culture does not update it.
        /// </summary>
        public static readonly string DefaultMessage = Cognex.Launcher.Controls.Wpf.Properties.Resources.OperationInProgress;
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(OperationInProgressControl), new PropertyMetadata(null));

        /// <summary>
        /// Registered under the name CancelCommand, which is the name bindings use, although the
        /// field is named CancelWaitCommandProperty.
        /// </summary>
        public static readonly DependencyProperty CancelWaitCommandProperty =
            DependencyProperty.Register("CancelCommand", typeof(ICommand), typeof(OperationInProgressControl), new PropertyMetadata(null));

        public string Message
        {
            get
            {
                return (string)this.GetValue(MessageProperty);
            }

            set
            {
                this.SetValue(MessageProperty, value);
            }
        }

        /// <summary>
        /// Null by default.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return (ICommand)this.GetValue(CancelWaitCommandProperty);
            }

            set
            {
                this.SetValue(CancelWaitCommandProperty, value);
            }
        }
    }
}
