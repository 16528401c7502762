using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Telvaren.WaferID.UI
{
    partial class TelvarenWaferGUI
    {
        #region Component Designer generated code
        public void fixLocations()
        {

            int y_change = tabControl1.Size.Height - (512 - 268);
            sensorInformationGroupBox.Location = new System.Drawing.Point(sensorInformationGroupBox.Location.X, y_change);
            applicationInformationGroupBox.Location = new System.Drawing.Point(applicationInformationGroupBox.Location.X, y_change+ supportedMarkTypesGroupBox.Size.Height+6);
            supportedMarkTypesGroupBox.Location = new System.Drawing.Point(supportedMarkTypesGroupBox.Location.X, y_change);
            runSubTabControl.Location = new System.Drawing.Point(runSubTabControl.Location.X, y_change);
            tabControl3.Location = new System.Drawing.Point(tabControl3.Location.X, y_change);
            tabControl2.Location = new System.Drawing.Point(tabControl2.Location.X, y_change);
            configurationListBox.Location = new System.Drawing.Point(configurationListBox.Location.X, y_change);
            jobsGroupBox.Location = new System.Drawing.Point(jobsGroupBox.Location.X, y_change);
            imageGroupBox.Location = new System.Drawing.Point(imageGroupBox.Location.X, y_change);
            ftpGroupBox.Location = new System.Drawing.Point(ftpGroupBox.Location.X, y_change);

        }

        void toolTip1_Popup(object sender, PopupEventArgs e)
        {
           if (e.IsBalloon)
		   {
                e.Cancel = true;
		   }
        }

        void timeReadout_TextChanged(object sender, EventArgs e)
        {
            timeReadout.Visible = !string.IsNullOrEmpty(timeReadout.Text);
        }

        void expandImageButton_MouseHover(object sender, EventArgs e)
        {
            
        }

        void checkBox6_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        void configurationListBox_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            var disabled = !e.Item.ListView.Enabled;
            bool selected = (e.Item as ListViewItem).Selected;
            var bgBrush = selected ? SystemBrushes.Highlight : SystemBrushes.Control;
            var textColor = selected && !disabled ? SystemColors.HighlightText : (e.Item as ListViewItem).ForeColor;

            e.Graphics.FillRectangle(bgBrush, e.Bounds);
            System.Windows.Forms.VisualStyles.CheckBoxState state = 0;
            if (e.Item.Checked) state |= disabled ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedDisabled : System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal;
            else state |= disabled ? System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedDisabled : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
            var size = CheckBoxRenderer.GetGlyphSize(e.Graphics, state);
            var point = new Point() { X = e.Bounds.Left + 2, Y = e.Bounds.Top + (e.Bounds.Height - size.Height) / 2 };
            CheckBoxRenderer.DrawCheckBox(e.Graphics, point, state);

            var textBounds = new Rectangle();
            textBounds.X = point.X + (int)(size.Width * 1.5);
            textBounds.Y = point.Y;
            textBounds.Width = e.Bounds.Width - textBounds.X;
            textBounds.Height = size.Height;
            using (var format = new StringFormat() 
            { 
                LineAlignment = StringAlignment.Center, 
                Trimming = StringTrimming.EllipsisCharacter 
            })
            using(var brush = new SolidBrush(textColor))
                e.Graphics.DrawString(e.Item.Text, e.Item.Font, brush, textBounds, format);
        }

        void tabControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            TabControl tabControl = sender as TabControl;

            Help.ShowHelp(tabControl.SelectedTab, helpProvider1.HelpNamespace, HelpNavigator.TopicId, helpProvider1.GetHelpKeyword(tabControl.SelectedTab));
            hlpevent.Handled = true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}
