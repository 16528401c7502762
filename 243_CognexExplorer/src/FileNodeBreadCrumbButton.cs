using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.Explorer
{
    /// <summary>
    /// One crumb of the file view's path bar: the node's name; clicking it opens that node in the file view. The last
    /// crumb is the node shown now: it is drawn bold and does nothing.
    /// </summary>
    internal sealed class FileNodeBreadCrumbButton : LinkLabel
    {
        private readonly FileViewControl mOwner;
        private readonly IFileNode mNode;

        public FileNodeBreadCrumbButton(FileViewControl owner, IFileNode node, bool isLast)
        {
            mOwner = owner;
            mNode = node;
            IsLast = isLast;
            AutoSize = true;
            Anchor = AnchorStyles.None;
            Text = node.Text;
            LinkBehavior = LinkBehavior.HoverUnderline;
            if (isLast)
            {
                LinkArea = new LinkArea(0, 0);
                Font = new Font(Font, FontStyle.Bold);
            }
        }

        public bool IsLast { get; private set; }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            // Changing the node rebuilds the bar and disposes this crumb: done after the click has returned.
            mOwner.BeginInvoke((Action)(() => mOwner.CurrentNode = mNode));
        }
    }

    /// <summary>The separator drawn between two crumbs of the file view's path bar.</summary>
    internal sealed class FileNodeBreadCrumbArrow : Label
    {
        public FileNodeBreadCrumbArrow()
        {
            AutoSize = true;
            Text = "\u25B8";
        }
    }
}
