/*
 * Maps each column type to a function that builds a new control, so the grid can create cell
 * controls without naming concrete classes. The grid depends only on the abstract base, and
 * another factory can be supplied to it. The concrete factory fills one static table when the type
 * is first used, and each request looks up the type and invokes its entry. The using aliases make
 * the short names refer to the UI library's wrappers, while PictureBox comes from Windows Forms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Button = Cognex.InSight.Controls.UI.Button;
using CheckBox = Cognex.InSight.Controls.UI.CheckBox;
using Label = Cognex.InSight.Controls.UI.Label;
using ProgressBar = Cognex.InSight.Controls.UI.ProgressBar;
using RadioButton = Cognex.InSight.Controls.UI.RadioButton;
using TextBox = Cognex.InSight.Controls.UI.TextBox;
using PictureBox = System.Windows.Forms.PictureBox;

namespace Cognex.InSight.EZBuilderView.Controls
{
    internal abstract class SolmetorControlGridControlFactory
    {
        public abstract Control GetControl(SolmetorControlGridColumnType type);
    }
    internal class TelerikControlGridFactory : SolmetorControlGridControlFactory
    {
        /// <summary>
        /// Static and filled once by the type constructor, so every instance shares the same table.
        /// </summary>
        private static readonly Dictionary<SolmetorControlGridColumnType, Func<Control>> Factory;

        static TelerikControlGridFactory()
        {
            Factory = new Dictionary<SolmetorControlGridColumnType, Func<Control>>();

            Factory[SolmetorControlGridColumnType.Button] = () => new Button();
            Factory[SolmetorControlGridColumnType.CheckBox] = () => new CheckBox();
            Factory[SolmetorControlGridColumnType.ComboBox] = () => new DropDownList();
            Factory[SolmetorControlGridColumnType.DateTimePicker] = () => new DateTimeEdit();
            Factory[SolmetorControlGridColumnType.Label] = () => new Label();
            // Unlike the other entries, the masked edit box is created directly from Telerik
            // rather than from a UI-library wrapper.
            Factory[SolmetorControlGridColumnType.MaskedTextBox] = () => new Telerik.WinControls.UI.RadMaskedEditBox();
            Factory[SolmetorControlGridColumnType.MultiColumnComboBox] = () => new MultiColumnDropDownList();
            Factory[SolmetorControlGridColumnType.NumericUpDown] = () => new NumericEdit();
            Factory[SolmetorControlGridColumnType.PictureBox] = () => new PictureBox();
            Factory[SolmetorControlGridColumnType.ProgressBar] = () => new ProgressBar();
            Factory[SolmetorControlGridColumnType.RadioButton] = () => new RadioButton();
            Factory[SolmetorControlGridColumnType.TextBox] = () => new TextBox();
        }

        /// <summary>
        /// A type with no entry in the table makes the dictionary throw KeyNotFoundException. Each
        /// call returns a new control, which the caller adds to its own layout.
        /// </summary>
        public override Control GetControl(SolmetorControlGridColumnType type)
        {
            var control = Factory[type]();
            return control;
        }
    }
}
