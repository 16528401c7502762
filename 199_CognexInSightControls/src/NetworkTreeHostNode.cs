using System;
using System.Windows.Forms;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// A tree node representing a network host.
    /// </summary>
    public class NetworkTreeHostNode : NetworkTreeNode
    {
        internal SolmetorHost m_host;
        /// <summary>
        /// True for nodes made by a dynamic group, which replaces and removes them itself. Their
        /// Host setter throws.
        /// </summary>
        internal bool m_dynamic;
        /// <summary>
        /// Create a node associated with a Cognex Insight host.
        /// </summary>
        /// <param name="host">The host associated with this node</param>
        /// <exception cref="ArgumentNullException"><paramref name="host"/> is null</exception>
        public NetworkTreeHostNode(SolmetorHost host) : base(host.Name)
        {
            // Host.Name is read in the base call, so a null host throws there.
            m_host = host;  
        }
        /// <summary>
        /// Create a node associated with a Cognex Insight host.
        /// </summary>
        /// <param name="host">The host associated with this node</param>
        /// <param name="dynamic"><b>True</b> if this node is to be treated as
        /// a dynamic node (will be removed automatically on refresh), otherwise false</param>
        /// <exception cref="ArgumentNullException"><paramref name="host"/> is null</exception>
        internal NetworkTreeHostNode(SolmetorHost host, bool dynamic) : this(host)
        {
            m_dynamic = dynamic;
        }

        /// <summary>
        /// Gets or sets the host that is presented by this node
        /// </summary>
        public Cognex.InSight.Sensor.SolmetorHost Host
        {
            get { return m_host; }
            set
            {
                if(m_dynamic)
                {
                    throw new NotSupportedException(Controls.Resources.EditControls.NetworkTreeHostCantSetHostException);
                }
                // Only non-dynamic nodes take a new host; the group updates dynamic nodes through
                // m_host directly.
                m_host = value;
            }
        }       
    }
}
