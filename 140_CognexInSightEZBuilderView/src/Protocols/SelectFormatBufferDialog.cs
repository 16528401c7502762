namespace Cognex.InSight.EZBuilderView
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Strings = global::Cognex.Explorer.InSight.EZBuilderView.Internal.Strings;

    /// <summary>
    /// The dialog the format buffers, output strings and recorded cells pick their items with: the offered
    /// elements by name and data type, grouped by the tool they come from (the job's own under the job group);
    /// OK hands back the selected ones.
    /// </summary>
    public class SelectFormatBufferDialog : Form, ISelectFormatBufferView
    {
        private readonly ListView mList = new ListView();
        private readonly List<FormatElement> mSelected = new List<FormatElement>();
        private FormatBufferSelectionMode mSelectionMode = FormatBufferSelectionMode.Multiple;

        public SelectFormatBufferDialog()
        {
            mList.Dock = DockStyle.Fill;
            mList.View = View.Details;
            mList.FullRowSelect = true;
            mList.HideSelection = false;
            mList.Columns.Add(Strings.SelectFormatBufferDialogNameColumn(), 220);
            mList.Columns.Add(Strings.SelectFormatBufferDialogDataTypeColumn(), 120);
            mList.DoubleClick += (s, e) => Accept();

            var ok = new Button { Text = "OK", DialogResult = DialogResult.None, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            ok.Click += (s, e) => Accept();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);

            Controls.Add(mList);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(380, 420);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            Text = Strings.SelectFormatBufferDialogTitle(string.Empty);
        }

        public List<FormatElement> SelectedFormatStrings
        {
            get { return mSelected; }
        }

        public string DisplayTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public Form Dialog
        {
            get { return this; }
        }

        public FormatBufferSelectionMode SelectionMode
        {
            get { return mSelectionMode; }
            set
            {
                mSelectionMode = value;
                mList.MultiSelect = value == FormatBufferSelectionMode.Multiple;
            }
        }

        /// <summary>Lists the elements, one group a tool in the order they come.</summary>
        public void Setup(List<FormatElement> elements)
        {
            mList.BeginUpdate();
            mList.Items.Clear();
            mList.Groups.Clear();
            var groups = new Dictionary<string, ListViewGroup>();
            foreach (FormatElement element in elements ?? new List<FormatElement>())
            {
                string groupName = string.IsNullOrEmpty(element.ToolName) ? Strings.SelectFormatBufferDialogJobGroup() : element.ToolName;
                ListViewGroup group;
                if (!groups.TryGetValue(groupName, out group))
                {
                    group = new ListViewGroup(groupName, groupName);
                    groups.Add(groupName, group);
                    mList.Groups.Add(group);
                }
                var item = new ListViewItem(new[] { element.Name ?? element.Key, element.DataType ?? string.Empty }, group) { Tag = element };
                mList.Items.Add(item);
            }
            mList.EndUpdate();
        }

        private void Accept()
        {
            mSelected.Clear();
            mSelected.AddRange(mList.SelectedItems.Cast<ListViewItem>().Select(i => (FormatElement)i.Tag));
            if (mSelected.Count == 0)
                return;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
