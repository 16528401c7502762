using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Cognex.Controls;
using PictureBox = System.Windows.Forms.PictureBox;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Provides an abstraction for the creation of controls within the <see cref="ControlGridView"/>
    /// </summary>
    public abstract class ControlGridControlFactory
    {
        /// <summary>
        /// Creates a new instance of a <see cref="Control"/> of the specified <see cref="ControlGridColumnType"/>.
        /// </summary>
        /// <param name="type">The desired type of control. These types are built in to the gridview, but other
        /// types can be supported if desired.</param>
        /// <returns>A new instance of a new control.</returns>
        public abstract Control GetControl(ControlGridColumnType type);
    }

    /// <summary>
    /// Provides a simple <see cref="ControlGridControlFactory"/> implementation that supports all built in <see cref="ControlGridColumnType"/> types.
    /// </summary>
    public class TelerikControlGridFactory : ControlGridControlFactory
    {
        /// <summary>
        /// The control factory used to create instances of each display type.
        /// </summary>
        private static readonly Dictionary<ControlGridColumnType, Func<Control>> Factory;

        /// <summary>
        /// Statically constructs the <see cref="Factory"/>.
        /// </summary>
        static TelerikControlGridFactory()
        {
            Factory = new Dictionary<ControlGridColumnType, Func<Control>>();

            // Button, CheckBox, RadioButton and TextBox here resolve through the using directives
            // above.
            Factory[ControlGridColumnType.Button] = () => new Button();
            Factory[ControlGridColumnType.CheckBox] = () => new CheckBox();
            // DropDownList style lets the user only pick a listed item, not type free text.
            Factory[ControlGridColumnType.ComboBox] = () => new DropDownList {DropDownStyle = RadDropDownStyle.DropDownList};
            Factory[ControlGridColumnType.DateTimePicker] = () => new DateTimeEdit();
            // Fully qualified to pick this Label over the Windows Forms one.
            Factory[ControlGridColumnType.Label] = () => new Cognex.Controls.Label();
            Factory[ControlGridColumnType.MaskedTextBox] = () => new RadMaskedEditBox();
            Factory[ControlGridColumnType.MultiColumnComboBox] = () => new MultiColumnDropDownList { DropDownStyle = RadDropDownStyle.DropDownList };
            Factory[ControlGridColumnType.NumericUpDown] = () => new NumericEdit();
            Factory[ControlGridColumnType.PictureBox] = () => new PictureBox();
            Factory[ControlGridColumnType.ProgressBar] = () => new ProgressBar();
            Factory[ControlGridColumnType.RadioButton] = () => new RadioButton();
            Factory[ControlGridColumnType.TextBox] = () => new TextBox();
        }

        /// <summary>
        /// Creates a new <see cref="Control"/> instance of the specified type.
        /// </summary>
        /// <param name="type">The desired type of control to create.</param>
        /// <returns>An instance of the desired control type.</returns>
        public override Control GetControl(ControlGridColumnType type)
        {
            // A type with no entry throws a KeyNotFoundException.
            Control control = Factory[type]();
            return control;
        }
    }
}
