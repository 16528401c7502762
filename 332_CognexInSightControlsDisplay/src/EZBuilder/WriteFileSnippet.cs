/*
 * Abstract write-function snippet that fixes the function name to "WriteFile" and passes the
 * system and cell range through to the base.
 */
using Cognex.Common;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public abstract class WriteFileSnippet : WriteFunctionSnippet
    {
        public WriteFileSnippet(EasyBuilderSystem ezSystem, SolmetorCellRange cellRange)
            : base("WriteFile", ezSystem, cellRange)
        {
        }
    }
}
