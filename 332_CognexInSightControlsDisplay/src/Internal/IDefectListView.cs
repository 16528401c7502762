/*
 * Lets a controller set the ignore command state, which is write-only, and ask the defect list to
 * redraw.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IDefectListView
    {
        bool EnableIgnoreCommand
        {
            set;
        }

        void RefreshList();
    }
}
