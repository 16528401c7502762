/*
 * Edits a PinCollectionVisibilitySettings value inside a user control by opening a modal dialog.
 * The Value dependency property holds the settings and defaults to null. The button click handler
 * opens CollectionSettingsWindow on the current Value and writes the window's Settings back only
 * when the dialog ends with an OK result, so cancelling leaves Value as it was.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors
{
    using System.Runtime.CompilerServices;

    using Cognex.Designer.Sequences.Internal.Blocks.Helpers;
    using Cognex.Designer.Sequences.IDE.Internal.Windows;

    using NLog;

    /// <summary>
    /// Interaction logic for CollectionSettingsEditControl.xaml
    /// </summary>
    public partial class CollectionSettingsEditControl : System.Windows.Controls.UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static CollectionSettingsEditControl()
        {
            ValueProperty = System.Windows.DependencyProperty.Register(
                "Value", 
                typeof(PinCollectionVisibilitySettings), 
                typeof(CollectionSettingsEditControl), 
                new System.Windows.PropertyMetadata(null));
        }
        public static readonly System.Windows.DependencyProperty ValueProperty;

        public PinCollectionVisibilitySettings Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (PinCollectionVisibilitySettings)this.GetValue(ValueProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.SetValue(ValueProperty, value); }
        }

        #region Events

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnOpenWindowButtonClick(object sender, System.Windows.RoutedEventArgs e)
        {
            var window = new CollectionSettingsWindow(Value);
            window.ShowDialog();
            // DialogResult is null or false when the window is closed or cancelled, and only true
            // replaces Value, which goes through SetValue so bindings see the new settings.
            if (window.DialogResult.HasValue && window.DialogResult.Value)
            {
                this.Value = window.Settings;
            }
        }

        #endregion
    }
}
