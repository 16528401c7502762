/*
 * Registers three table column types with TableViews.ViewTypes; the interface's Initialize
 * delegates here, and the result is always true.
 */
using Cognex.Designer.Core;
using Cognex.Designer.HMI.Controls.Tables;
using Cognex.Designer.HMI.Controls.Tables.ColumnsTypes;

namespace Cognex.Designer.HMI.Controls.Internal.Init
{
    public class Initialization : IInitialization
    {
        public bool RunPrequisites()
        {
            TableViews.ViewTypes.Add(typeof(TableCheckboxColumn));
            TableViews.ViewTypes.Add(typeof(TableHyperlinkColumn));
            TableViews.ViewTypes.Add(typeof(TableTextColumn));


            return true;
        }

        bool IInitialization.Initialize()
        {
            return RunPrequisites();
        }
    }
}
