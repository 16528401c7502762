using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// A drop-down list of the library, styled as the suite's drop-down list.
    /// </summary>
    public class DropDownList : RadDropDownList, ICognexControl
    {
        private static readonly string CachedThemeClassName = typeof(RadDropDownList).FullName;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return CachedThemeClassName; }
            set { }
        }

        /// <summary>When set, changes of the selection raise no selection events.</summary>
        [DefaultValue(false)]
        public bool SuspendSelectionEvents { get; set; }

        /// <summary>The text of the selected entry; setting it selects the entry with that text (none for null or an unknown text).</summary>
        [Browsable(false)]
        public string SelectedTextValue
        {
            get { return SelectedItem != null ? SelectedItem.Text : null; }
            set { SelectedItem = value == null ? null : Items.FirstOrDefault(i => i.Text == value); }
        }

        /// <summary>The style of the list in the terms of the WinForms ComboBox.</summary>
        public ComboBoxStyle ComboBoxStyle
        {
            get { return DropDownStyle == Telerik.WinControls.RadDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
            set { DropDownStyle = value == ComboBoxStyle.DropDownList ? Telerik.WinControls.RadDropDownStyle.DropDownList : Telerik.WinControls.RadDropDownStyle.DropDown; }
        }

        /// <summary>Whether the entries' images are to be indented from the list's left edge; the list draws them at a fixed small indent, so the setting is kept.</summary>
        [DefaultValue(false)]
        public bool MoveImageAwayFromLeftEdge { get; set; }

        /// <summary>The value of the selected entry as T, or T's default when nothing (or another kind of value) is selected.</summary>
        public T GetSelectedValue<T>()
        {
            return SelectedItem != null && SelectedItem.Value is T ? (T)SelectedItem.Value : default(T);
        }

        /// <summary>Fills the list with one entry per value, showing the text that getText gives for it.</summary>
        public void Populate<T>(IEnumerable<T> values, Func<T, string> getText)
        {
            Items.Clear();
            foreach (T value in values)
            {
                Items.Add(new RadListDataItem(getText(value), value));
            }
        }

        /// <summary>Adds one entry per value, showing the value's text.</summary>
        public void AddRange(IEnumerable values)
        {
            foreach (object value in values)
            {
                Items.Add(new RadListDataItem(value == null ? string.Empty : value.ToString(), value));
            }
        }

        public void Clear()
        {
            Items.Clear();
        }

        public void SelectAllText()
        {
            SelectAll();
        }

        public void FocusTextBox()
        {
            Focus();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (SuspendSelectionEvents)
            {
                return;
            }
            base.OnSelectedIndexChanged(e);
        }
    }
}
