// The registry of table column kinds that part 350's Initialization fills (no part held it).
using System;
using System.Collections.Generic;

namespace Cognex.Designer.HMI.Controls.Tables
{
    public static class TableViews
    {
        /// <summary>The column view types (TableColumnView subclasses) that a table's columns may take.</summary>
        public static List<Type> ViewTypes { get; } = new List<Type>();
    }
}
