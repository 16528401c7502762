using System;
using System.Runtime.InteropServices;

namespace  Cognex.InSight
{
    using Internal.Resources;

    /// <summary>
    /// Represents Powerlink settings on an InSight sensor.
    /// </summary>
    [ Serializable(), Guid("232501AD-734B-4d24-A11C-CD96FEF61CA8") ]
    public class SolmetorPowerlinkSettings
    {
        private int mNodeID;

        /// <summary>
        /// Constructs a new SolmetorPowerlinkSettings instance initialized as obtained from the sensor.
        /// </summary>
        internal SolmetorPowerlinkSettings()
        {
        }

        /// <summary>
        /// Constructs a new SolmetorPowerlinkSettings instance, initialized from the values in an existing instance.
        /// </summary>
        internal SolmetorPowerlinkSettings(SolmetorPowerlinkSettings original)
        {
            if (original == null)
            {
                throw new ArgumentNullException(Strings.NL("original"));
            }

            Initialize(original.mNodeID);
        }

        /// <summary>
        /// Initializes a settings instance from the specified values.
        /// </summary>
        internal void Initialize(int nodeID)
        {
            mNodeID = nodeID;
        }

        /// <summary>
        /// Compares a settings set with this settings set.
        /// </summary>
        internal bool IsEqual(SolmetorPowerlinkSettings other)
        {
            return mNodeID == other.mNodeID;
        }

        /// <summary>
        /// Provides the object copy operation.
        /// </summary>
        public object Clone()
        {
            return new SolmetorPowerlinkSettings(this);
        }

        /// <summary>
        /// The node ID the InSight sensor uses on the Powerlink network.
        /// </summary>
        public int NodeID
        {
            get
            {
                return mNodeID;
            }
            set
            {
                mNodeID = Math.Max(1, Math.Min(value, 239));
            }
        }
    }
}
