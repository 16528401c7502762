namespace Cognex.InSight.EZBuilderView.LinksTreeView
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.EZBuilderView.Controls;

    /// <summary>
    /// Marks the edit controls of a tool whose cells take their value from another tool's output (a link of the
    /// job's tool property references): a linked control is kept disabled and shows the linked-input icon beside it.
    /// Changed is raised when the set of linked cells changes after the job's tools change.
    /// </summary>
    internal class LinksIconProvider : IDisposable
    {
        private readonly List<ICellEditControl> mControls = new List<ICellEditControl>();
        private readonly Dictionary<ICellEditControl, PictureBox> mIcons = new Dictionary<ICellEditControl, PictureBox>();
        private HashSet<SolmetorCellLocation> mLinked = new HashSet<SolmetorCellLocation>();
        private EasyBuilderSystem mEasyBuilderSystem;

        public event EventHandler Changed;

        public EasyBuilderSystem EasyBuilderSystem
        {
            get { return mEasyBuilderSystem; }
            set
            {
                if (mEasyBuilderSystem != null)
                    mEasyBuilderSystem.ToolsChanged -= EasyBuilderSystemToolsChanged;
                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                    mEasyBuilderSystem.ToolsChanged += EasyBuilderSystemToolsChanged;
            }
        }

        /// <summary>The controls to mark from now on (those that edit a cell); the marks of the former ones go.</summary>
        public void UpdateLinksControls(IEnumerable<IEasyBuilderControl> controls)
        {
            RemoveLinks();
            mControls.Clear();
            mControls.AddRange(controls.OfType<ICellEditControl>());
        }

        /// <summary>Marks the controls whose cells are link consumers, and unmarks the others.</summary>
        public void UpdateLinks()
        {
            mLinked = LinkedCells();
            foreach (ICellEditControl control in mControls)
            {
                bool linked = mLinked.Contains(control.CellLocation);
                if (linked && !mIcons.ContainsKey(control))
                {
                    control.ForceDisabled = true;
                    mIcons[control] = AddIcon(control.RootControl);
                }
                else if (!linked && mIcons.ContainsKey(control))
                {
                    Unmark(control);
                }
            }
        }

        /// <summary>Takes every mark off.</summary>
        public void RemoveLinks()
        {
            foreach (ICellEditControl control in mIcons.Keys.ToList())
            {
                Unmark(control);
            }
        }

        public void Dispose()
        {
            RemoveLinks();
            EasyBuilderSystem = null;
            mControls.Clear();
        }

        private HashSet<SolmetorCellLocation> LinkedCells()
        {
            var references = mEasyBuilderSystem != null ? mEasyBuilderSystem.ToolPropertyReferences : null;
            return new HashSet<SolmetorCellLocation>(references == null ? Enumerable.Empty<SolmetorCellLocation>()
                : mControls.Select(c => c.CellLocation).Where(references.IsLinkConsumer));
        }

        private void Unmark(ICellEditControl control)
        {
            control.ForceDisabled = false;
            PictureBox icon = mIcons[control];
            mIcons.Remove(control);
            if (icon != null)
            {
                icon.Parent?.Controls.Remove(icon);
                icon.Dispose();
            }
        }

        private static PictureBox AddIcon(Control control)
        {
            if (control == null || control.Parent == null)
                return null;
            Image image = global::Cognex.Explorer.IconResources.ezbv_inputlg_16;
            var icon = new PictureBox { Image = image, Size = image.Size, SizeMode = PictureBoxSizeMode.CenterImage };
            icon.Location = new Point(control.Right + 2, control.Top + (control.Height - image.Height) / 2);
            control.Parent.Controls.Add(icon);
            return icon;
        }

        private void EasyBuilderSystemToolsChanged(object sender, ToolsChangedEventArgs e)
        {
            if (!LinkedCells().SetEquals(mLinked))
            {
                UpdateLinks();
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
