/*
 * Carries a focus position and an optional region as a data contract. The two members are
 * serialized under the constant names below, and their setters are internal, so code outside this
 * assembly can only read them.
 */
using Cognex.InSight;
using Cognex.InSight.Remoting.Serialization;
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.Multicam.Device
{
    [DataContract(Name = "FocusSettings")]
    public class FocusSettings
    {
        /// <summary>
        /// The attributes below use these names, so each serialized key is defined in one place.
        /// </summary>
        public const string PositionName = "position";
        public const string RegionName = "region";

        double m_d_position;
        SolmetorCogRegion iSolmetorCogRegion;

        public FocusSettings()
        {
            // The parameterless constructor starts at position 41.6 with no region, so Region can
            // be null.
            m_d_position = 41.6;
            iSolmetorCogRegion = null;
        }

        public FocusSettings(double position, SolmetorCogRegion region)
        {
            m_d_position = position;
            iSolmetorCogRegion = region;
        }

        [DataMember(Name = PositionName)]
        public double Position
        {
            get { return m_d_position; }
            internal set { m_d_position = value; }
        }

        [DataMember(Name = RegionName)]
        public SolmetorCogRegion Region
        {
            get { return iSolmetorCogRegion; }
            internal set { iSolmetorCogRegion = value; }
        }
    }
}
