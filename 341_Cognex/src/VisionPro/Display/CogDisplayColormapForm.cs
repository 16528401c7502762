using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.Display
{
    /// <summary>
    /// The window that the display's context menu item 'Colormap' opens (CogDisplay.OnContextMenuItemColormapClicked):
    /// it holds one colour map editor, which the display hands itself to.
    /// </summary>
    public class CogDisplayColormapForm : Form
    {
        internal CogDisplayColormap cogDisplayColormap1;

        public CogDisplayColormapForm()
        {
            cogDisplayColormap1 = new CogDisplayColormap();
            cogDisplayColormap1.Dock = DockStyle.Fill;
            Controls.Add(cogDisplayColormap1);
            Text = "Colormap";
            ClientSize = new Size(320, 150);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
        }
    }

    /// <summary>
    /// Edits the colour map of the display it is given: the predefined map and the limits of the range it spans,
    /// and loads or saves a map file through the display's ColorMapLoad and ColorMapSave.
    /// </summary>
    public class CogDisplayColormap : UserControl
    {
        private CogDisplay mDisplay;
        private bool mUpdating;
        private readonly ComboBox mPredefined = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
        private readonly NumericUpDown mLower = new NumericUpDown { DecimalPlaces = 2, Minimum = decimal.MinValue, Maximum = decimal.MaxValue, Dock = DockStyle.Fill };
        private readonly NumericUpDown mUpper = new NumericUpDown { DecimalPlaces = 2, Minimum = decimal.MinValue, Maximum = decimal.MaxValue, Dock = DockStyle.Fill };

        public CogDisplayColormap()
        {
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4 };
            table.Controls.Add(new Label { Text = "Colormap", AutoSize = true }, 0, 0);
            table.Controls.Add(mPredefined, 1, 0);
            table.Controls.Add(new Label { Text = "Lower limit", AutoSize = true }, 0, 1);
            table.Controls.Add(mLower, 1, 1);
            table.Controls.Add(new Label { Text = "Upper limit", AutoSize = true }, 0, 2);
            table.Controls.Add(mUpper, 1, 2);
            Button load = new Button { Text = "Load...", AutoSize = true };
            Button save = new Button { Text = "Save...", AutoSize = true };
            table.Controls.Add(load, 0, 3);
            table.Controls.Add(save, 1, 3);
            Controls.Add(table);

            mPredefined.Items.AddRange(Array.ConvertAll(Enum.GetNames(typeof(CogDisplayColorMapPredefinedConstants)), n => (object)n));
            mPredefined.SelectedIndexChanged += delegate
            {
                if (mUpdating || mDisplay == null || mPredefined.SelectedItem == null) return;
                mDisplay.ColorMapPredefined = (CogDisplayColorMapPredefinedConstants)Enum.Parse(typeof(CogDisplayColorMapPredefinedConstants), (string)mPredefined.SelectedItem);
            };
            EventHandler limits = delegate
            {
                if (mUpdating || mDisplay == null) return;
                mDisplay.SetColorMapRoiLimits((double)mLower.Value, (double)mUpper.Value);
            };
            mLower.ValueChanged += limits;
            mUpper.ValueChanged += limits;
            load.Click += delegate
            {
                if (mDisplay == null) return;
                using (OpenFileDialog dlg = new OpenFileDialog())
                    if (dlg.ShowDialog(this) == DialogResult.OK) { mDisplay.ColorMapLoad(dlg.FileName); ShowDisplay(); }
            };
            save.Click += delegate
            {
                if (mDisplay == null) return;
                using (SaveFileDialog dlg = new SaveFileDialog())
                    if (dlg.ShowDialog(this) == DialogResult.OK) mDisplay.ColorMapSave(dlg.FileName);
            };
        }

        /// <summary>The display whose colour map is edited; null leaves the editor empty.</summary>
        public CogDisplay Display
        {
            get { return mDisplay; }
            set { mDisplay = value; ShowDisplay(); }
        }

        private void ShowDisplay()
        {
            mUpdating = true;
            try
            {
                Enabled = mDisplay != null;
                if (mDisplay == null) return;
                mPredefined.SelectedItem = mDisplay.ColorMapPredefined.ToString();
                mLower.Value = (decimal)mDisplay.ColorMapLowerRoiLimit;
                mUpper.Value = (decimal)mDisplay.ColorMapUpperRoiLimit;
            }
            finally
            {
                mUpdating = false;
            }
        }
    }
}
