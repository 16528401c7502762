/*
 * Lets a caller clear the view and read or replace its VisionViewItem list and its SolmetorInSight
 * object.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using System.Collections.Generic;
    using Cognex.InSight;

    public interface IVisionViewItemView
    {
        void Clear();

        IEnumerable<VisionViewItem> Items { get; set; }

        SolmetorInSight InSight { get; set; }
    }
}
