using System.Collections.Generic;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A folder or job file of the startup settings' job tree: its name, its full path (the value
    /// saved as the startup job) and the nodes below it.
    /// </summary>
    public class StartupJobNode
    {
        public StartupJobNode(string name, string fullPath, StartupJobNodeType nodeType, IEnumerable<StartupJobNode> nodes)
        {
            Name = name;
            FullPath = fullPath;
            NodeType = nodeType;
            Nodes = nodes ?? new StartupJobNode[0];
        }

        public string Name { get; private set; }

        public string FullPath { get; private set; }

        public StartupJobNodeType NodeType { get; private set; }

        public IEnumerable<StartupJobNode> Nodes { get; private set; }
    }
}
