using System.ComponentModel;
using System.Windows;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Actions;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;

namespace Cognex.Designer.InSight.IDE.Actions
{
    public abstract class DisplayAction<T> : DisplayAction
    {
        protected DisplayAction(IDisplayActionManager actionManager)
            : base(actionManager)
        {
        }

        /// <summary>
        /// SolmetorActionPath must name a public instance property of T; an empty path or unknown
        /// property yields null.
        /// </summary>
        protected override SolmetorAction GetSolmetorAction(IDisplayActionTarget target)
        {
            if (string.IsNullOrEmpty(this.SolmetorActionPath))
            {
                return null;
            }

            // Throws InvalidCastException if target is not a T or the property value is not a
            // SolmetorAction.
            return (SolmetorAction)typeof(T).GetProperty(this.SolmetorActionPath)?
                .GetValue((T)target);
        }
    }
}
