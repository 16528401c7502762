namespace Cognex.Designer.ProjectDiff
{
    using System.Collections.Generic;
    public class DiffNodeGroup
    {
        /// <summary>
        /// Not initialised here; stays null until a caller assigns a list.
        /// </summary>
        public List<DiffNode> DiffNodes { get; set; }

        /// <summary>
        /// Display Name used to represent the node grouping on the tree
        /// </summary>
        public string Name { get; set; }
    }
}
