using System;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Where an entry stands in the spreadsheet's function table: its group, its category in the group
    /// and the function; the parts below the entry's own level are null.
    /// </summary>
    public class SolmetorFunctionTableEntryPath
    {
        public SolmetorFunctionTableEntryPath(string groupName, string categoryName, string functionName)
        {
            GroupName = groupName;
            CategoryName = categoryName;
            FunctionName = functionName;
        }

        public string GroupName { get; private set; }

        public string CategoryName { get; private set; }

        public string FunctionName { get; private set; }
    }
}
