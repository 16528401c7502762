using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    /// <summary>
    /// CogProgressDialog is a class that represents the WPF version of the Progress Dialog.
    /// </summary>
    public partial class CogProgressDialog : Window
    {
        /// <summary>
        /// Bound by name from the XAML text block; defaults to null, which shows no message.
        /// </summary>
        public static readonly DependencyProperty MessageTextProperty = DependencyProperty.Register(
            /* Name */          "MessageText",
            /* Type */          typeof (string),
            /* Owner */         typeof (CogProgressDialog),
            /* Metadata */      new PropertyMetadata((object)null));

        #region Constructor

        /// <summary>
        /// Constructs a default CogProgressDialog. This is a WPF window.
        /// </summary>
        public CogProgressDialog()
        {
            this.InitializeComponent();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Set before or while the dialog is shown to change the text displayed above the progress
        /// bar.
        /// </summary>
        public string MessageText
        {
            get => (string)this.GetValue(MessageTextProperty);
            set => this.SetValue(MessageTextProperty, value);
        }

        #endregion Public Properties
    }
}
