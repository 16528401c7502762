/*
 * A combo box that lets the user pick one of the effects from the internal effect library and
 * exposes the choice as the RealValue dependency property. The constructor fills the list with
 * name/value pairs, one per library entry, and shows null entries as "None". Setting RealValue or
 * calling SetEffect moves the selection to the entry whose name matches. A user selection writes a
 * clone of the chosen effect back to RealValue. Both paths share the _isSetEffect flag, so neither
 * one re-enters the other.
 */
using Cognex.Designer.HMI.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.HMI.IDE.Editors.TypeEditors
{
    /// <summary>
    /// Interaction logic for EffectComboBox.xaml
    /// </summary>
    internal partial class EffectComboBox : ComboBox
    {
        public static readonly DependencyProperty RealValueProperty =
            DependencyProperty.Register(
                "RealValue",
                typeof(EffectBase),
                typeof(EffectComboBox),
                new PropertyMetadata(null)
            );

        /// <summary>
        /// Re-entrancy guard: SetEffect changes the selection, which raises SelectionChanged, and
        /// the handler sets RealValue, whose setter calls SetEffect again; while the flag is set,
        /// that second call returns at once.
        /// </summary>
        private bool _isSetEffect;

        public EffectComboBox()
        {
            InitializeComponent();

            this.ItemsSource = this.GetEffects();
            this.DisplayMemberPath = "Name";

            SelectedValuePath = "Value";

            this.SelectionChanged += this.OnSelectionChanged;
        }

        public EffectBase RealValue
        {
            get
            {
                return (this.GetValue(RealValueProperty) as EffectBase);
            }
            set
            {
                this.SetValue(RealValueProperty, value);

                this.SetEffect(value);
            }
        }

        public void SetEffect(EffectBase value)
        {
            if (this._isSetEffect)
            {
                return;
            }

            this._isSetEffect = true;

            if (value != null)
            {
                // The match is by Name rather than by reference, because a RealValue set from the
                // list is the result of Clone, not the library instance.
                var effectItem = this.ItemsSource.OfType<EffectItem>().FirstOrDefault(e => e.Name.Equals(value.Name));

                if (effectItem != null)
                {
                    this.SelectedItem = effectItem;
                }
                else
                {
                    // An effect whose name is not in the list, like a null effect, falls back to
                    // the first list entry.
                    this.SelectedIndex = 0;
                }
            }
            else
            {
                this.SelectedIndex = 0;
            }

            this._isSetEffect = false;
        }

        private void OnSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (this._isSetEffect)
            {
                return;
            }

            this._isSetEffect = true;

            // SelectedValue is the chosen item's Value because SelectedValuePath is "Value", so
            // the "None" entry yields null here.
            var effect = this.SelectedValue as EffectBase;

            if (effect != null)
            {
                this.RealValue = (EffectBase)effect.Clone();
            }
            else
            {
                this.RealValue = null;
            }

            this._isSetEffect = false;
        }

        private EffectItem[] GetEffects()
        {
            var effects = new List<EffectItem>();
            var internalEffects = IDE.Internal.EffectLibrary.Effects;

            foreach (var effect in internalEffects)
            {
                if (effect != null)
                {
                    effects.Add(new EffectItem { Name = effect.Name, Value = effect });
                }
                else
                {
                    effects.Add(new EffectItem { Name = "None", Value = null });
                }
            }

            return effects.ToArray();
        }

        #region EffectItem Class
        private class EffectItem
        {
            public string Name { get; set; }
            public object Value { get; set; }
        }
        #endregion
    }
}
