/*
 * Extends a sensor host table entry with the OPC server's connection state, its discovery and
 * reachability flags, a DHCP flag and hover text. The constructor hands the name, address and type
 * to the base entry and also keeps its own copy of the type, which the Type property reads and
 * writes. Every property is a plain field accessor with no validation and no change notification,
 * so setting one flag never adjusts another.
 */
namespace Cognex.InSight.Opc.Server
{
	using System;
    using System.Net;
	using Cognex.InSight.Sensor;

	/// <summary>
	/// Host table entry for a sensor, with its connection state.
	/// </summary>
    public class OpcHost : SolmetorHostTableEntry
    {
        private OpcClientState _State;
        private bool _DhcpIP;

        private bool _IsUnreachable;
        private bool _IsDetected;

        private SolmetorHostType _Type;
        /// <summary>
        /// Starts as an empty string rather than null, though the setter stores any value it is
        /// given, including null.
        /// </summary>
        private string _HoverText = string.Empty;
        private bool _IsConfigured;

        public OpcHost
        (
            string name,
            System.Net.IPAddress ip,
            Cognex.InSight.Sensor.SolmetorHostType type
        )
            : base(name, ip, type)
        {
            _Type = type;
            // A newly built host counts as configured, while the other flags start false and State
            // starts at its enum's default value.
            _IsConfigured = true;
        }

        public SolmetorHostType Type
        {
            get
            {
                return _Type;
            }

            set
            {
                // Changes only this class's copy of the type; the value passed to the base
                // constructor is not touched here.
                _Type = value;
            }
        }

        public OpcClientState State
        {
            get
            {
                return _State;
            }

            set
            {
                _State = value;
            }
        }

        public string HoverText
        {
            get
            {
                return _HoverText;
            }

            set
            {
                _HoverText = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="OpcHost"/> is unreachable.
        /// </summary>
        /// <value>
        /// 	<see langword="true"/> if sensor is unreachable; otherwise, <see langword="false"/>.
        /// </value>
        public bool IsUnreachable 
        { 
            get
            {
                return _IsUnreachable;
            }

            set
            {
                _IsUnreachable = value;
            }
        }

        public bool IsDetected
        {
            get
            {
                return _IsDetected;
            }

            set
            {
                _IsDetected = value;
            }
        }

        public bool IsConfigured
        {
            get
            {
                return _IsConfigured;
            }

            set
            {
                _IsConfigured = value;
            }
        }

        public bool DhcpIP
        {
            get
            {
                return _DhcpIP;
            }

            set
            {
                _DhcpIP = value;
            }
        }
    }
}
