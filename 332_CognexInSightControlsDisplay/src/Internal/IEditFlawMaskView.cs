/*
 * Declares one write-only flag that enables the expand and shrink controls of a flaw mask editor.
 */
using System.Windows.Forms;


using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IEditFlawMaskView
    {
        bool ExpandShrinkEnabled
        {
            set;
        }

        
    }
}
