/*
 * Builds a toolbar button whose icon, caption, command, visibility and tooltip follow this menu
 * action's properties through one-way WPF bindings. GetLayout nests a 16x16 image and then a label
 * inside a horizontal panel, and BindProperty wires each element to one property of the action.
 * Since the base class raises PropertyChanged from its setters, later changes to Image,
 * DisplayName, IsVisible or ToolTip update the button without rebuilding it.
 */
namespace Cognex.Designer.IDE.MainMenu
{
    using Cognex.Designer.IDE.Internal;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using AvalonDock.Converters;

    public abstract class IconAndTextMenuAction : MenuActionBase, ICustomToolbarButtonLayout
    {
        public DependencyObject GetLayout()
        {
            Button button = new Button();
            StackPanel stackPanel = new StackPanel()
            {
                Orientation = Orientation.Horizontal
            };
            Label label = new Label()
            {
                Padding = new Thickness(0.0)
            };
            Image image = new Image()
            {
                Source = this.Image,
                Width = 16.0,
                Height = 16.0,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            stackPanel.Children.Add(image);
            stackPanel.Children.Add(label);
            button.Content = stackPanel;
            // Source was also set above, but the binding keeps the icon in step with later Image
            // changes.
            BindProperty(image, System.Windows.Controls.Image.SourceProperty, this, nameof(this.Image));
            BindProperty(label, ContentControl.ContentProperty, this, nameof(this.DisplayName));
            // Clicks run the base relay command, and its CanExecute check governs whether the
            // button is enabled.
            BindProperty(button, Button.CommandProperty, this, nameof(this.Execute));
            // The converter turns the boolean IsVisible into a Visibility value for the button.
            BindProperty(button, Button.VisibilityProperty, this, nameof(this.IsVisible), new BoolToVisibilityConverter());
            BindProperty(button, Button.ToolTipProperty, this, nameof(this.ToolTip));
            return button;
        }

        private void BindProperty(DependencyObject levelSelector, DependencyProperty property, object source, string path, IValueConverter valueConverter = null)
        {
            Binding binding = new Binding(path)
            {
                Source = source,
                Converter = valueConverter,
                ValidatesOnDataErrors = true,
                ValidatesOnExceptions = true
            };
            // One-way only: the button reads the action but never writes back to it.
            binding.Mode = BindingMode.OneWay;
            Binding binding1 = binding;
            BindingOperations.SetBinding(levelSelector, property, binding1);
        }
    }
}
