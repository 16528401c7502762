/*
 * Shows the EffectLibrary effects as a drop-down and keeps the RealValue dependency property in
 * step with the selected item in both directions. GetEffects builds Name/Value items, SetEffect
 * selects the item whose name matches an effect, and a user selection writes a Clone of the chosen
 * effect to RealValue. The shared isUpdating flag stops each direction from re-triggering the
 * other.
 */
#region COGNEX
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.HMI.IDE.Internal;
using Cognex.Designer.IDE.TypeEditors;
using Extensibility;
#endregion

namespace Cognex.Designer.HMI.IDE.Editors.TypeEditors
{
    /// <summary>
    /// Interaction logic for EffectComboBox.xaml
    /// </summary>
    internal partial class EffectComboBox : ComboBox
    {
        class Effect
        {
            public string Name { get; set; }

            public object Value { get; set; }
        }

        public static readonly DependencyProperty RealValueProperty = DependencyProperty.Register("RealValue", 
            typeof(EffectBase), typeof(EffectComboBox), new PropertyMetadata(null));

        /// <summary>
        /// True while SetEffect or the selection handler is running, so the property write and
        /// selection change each causes do not re-enter the other.
        /// </summary>
        private bool isUpdating;

        public EffectComboBox()
        {
            InitializeComponent();
            ItemsSource = GetEffects();
            DisplayMemberPath = "Name";
            SelectedValuePath = "Value";
            SelectionChanged += EffectComboBox_SelectionChanged;
        }

        public EffectBase RealValue
        {
            get { return (EffectBase)GetValue(RealValueProperty); }
            set 
            { 
                SetValue(RealValueProperty, value);
                // Setting RealValue also moves the selection; from the selection handler,
                // SetEffect returns at once because isUpdating is already set.
                SetEffect(value);
            }
        }

        public void SetEffect(EffectBase value)
        {
            var effect = new { Value = value };
            if (isUpdating)
            {
                return;
            }

            isUpdating = true;
            if (effect.Value == null)
            {
                SelectedIndex = 0;
            }
            else
            {
                // Matching is by Name only; if no item has the value's Name, for example an effect
                // not in the library, the first item is selected instead.
                var enumeratable = from x in ItemsSource.OfType<Effect>() where x.Name.Equals(effect.Value.Name) select x;
                Effect temp = enumeratable.FirstOrDefault();
                if (temp != null)
                {
                    SelectedItem = temp;
                }
                else
                {
                    SelectedIndex = 0;
                }
            }
            isUpdating = false;
        }

        private void EffectComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (isUpdating)
            {
                return;
            }

            isUpdating = true;

            
            // SelectedValue is the item's Value, so the none item gives null and clears RealValue,
            // while any other item gives a Clone rather than the library entry itself.
            EffectBase ef = SelectedValue as EffectBase;
            
            if (ef != null)
            {
                RealValue = (EffectBase)ef.Clone();
            }            
            else 
            {
                RealValue = null;
            }
            isUpdating = false;
        }

        private Effect[] GetEffects()
        {
            EffectBase[] effects =EffectLibrary.Effects; 
            var list = new System.Collections.Generic.List<Effect>();
            foreach (var v in effects)
            {
                if (v != null)
                {
                    list.Add(new Effect { Name = v.Name, Value = v });
                    continue;
                }
                // Null library entries appear under the localized none text with a null Value.
                list.Add(new Effect { Name = Strings.NoneValuePicker, Value = null });
            }
            return list.ToArray();
        }
    }
}

namespace Cognex.Designer.HMI.IDE.Editors.TypeEditors
{
    /// <summary>
    /// EffectPickerEditor
    /// </summary>
    [ExportTypeEditor("effect", new System.Type[] { typeof(EffectBase) })]
    internal class EffectPickerEditor : EffectComboBoxEditor
    {
        public override void Attach(object initialValue, System.Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);
            // Pushes the starting value into the combo box so it shows the matching effect when
            // opened.
            base.Editor.SetEffect(initialValue as EffectBase);
        }

        protected override void SetValueDependencyProperty()
        {
            base.ValueProperty = EffectComboBox.RealValueProperty;
        }
    }
}
