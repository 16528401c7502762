using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    /// <summary>
    /// Property-grid control of PinCollectionVisibilityEditor: a button that opens PinCollectionVisibilityWindow
    /// on Value and stores the confirmed choice. No part held it.
    /// </summary>
    public class PinCollectionVisibilityEditControl : UserControl
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(PinCollectionVisibility), typeof(PinCollectionVisibilityEditControl), new PropertyMetadata(null));

        public PinCollectionVisibilityEditControl()
        {
            var button = new Button { Content = "..." };
            button.Click += (s, e) =>
            {
                if (Value == null)
                    return;
                var dialog = new PinCollectionVisibilityWindow(Value);
                if (WindowManager.ShowCenteredDialog(dialog) == true)
                    Value.VisiblePins = dialog.VisiblePins;
            };
            Content = button;
        }

        public PinCollectionVisibility Value
        {
            get => (PinCollectionVisibility)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }
    }
}
