using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports.TypeEditors
{
    /// <summary>
    /// The control of the BankSelection type editor: one check box per bank of the camera's
    /// four-bank light. Value is the banks' enable mask (the device's LightBankEnables), with the
    /// bits of the four-bank light control of 332 (ZebraTorchBankControl): North = 1, East = 2,
    /// West = 4, South = 8.
    /// </summary>
    internal class LightBankEditControl : UserControl
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(int), typeof(LightBankEditControl),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        private readonly CheckBox[] banks;
        private bool updating;

        public LightBankEditControl()
        {
            banks = new[] { NewBank("North"), NewBank("East"), NewBank("West"), NewBank("South") };
            var panel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal };
            foreach (var bank in banks)
            {
                panel.Children.Add(bank);
            }
            Content = panel;
        }

        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private CheckBox NewBank(string name)
        {
            var box = new CheckBox { Content = name, Margin = new Thickness(0, 0, 6, 0) };
            box.Checked += OnBankChanged;
            box.Unchecked += OnBankChanged;
            return box;
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (LightBankEditControl)d;
            if (control.updating)
            {
                return;
            }
            control.updating = true;
            for (int i = 0; i < control.banks.Length; i++)
            {
                control.banks[i].IsChecked = ((int)e.NewValue & (1 << i)) != 0;
            }
            control.updating = false;
        }

        private void OnBankChanged(object sender, RoutedEventArgs e)
        {
            if (updating)
            {
                return;
            }
            // Bits above the four banks are kept as they are.
            int mask = Value & ~0xF;
            for (int i = 0; i < banks.Length; i++)
            {
                if (banks[i].IsChecked == true)
                {
                    mask |= 1 << i;
                }
            }
            updating = true;
            Value = mask;
            updating = false;
        }
    }
}
