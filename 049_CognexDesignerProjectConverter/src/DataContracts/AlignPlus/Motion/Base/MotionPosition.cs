using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Motion.Base
{
    /// <summary>
    /// This class contains the current position of each actuator of the motion
    /// system. 
    /// </summary>
    [DataContract(Name = "MotionPosition")]
    public class MotionPosition
    {
        /// <summary>
        /// Backing field for ActuatorPositions
        /// </summary>
        private List<Double> actuatorPositions;

        /// <summary>
        /// Initializes a new instance with an empty list of actuator positions.
        /// </summary>
        public MotionPosition()
        {
            // Starts empty so positions can be appended without a null check.
            actuatorPositions = new List<Double>();
        }

        /// <summary>
        /// The actuator positions, in vision tool physical coordinates
        /// </summary>
        /// <remarks>Note that the coordinates are relative to the gantry.  For two dimensional
        /// gantry systems, the relative positions are not required to have the normal
        /// 90 degree angular relationship between the axes.  This allows us to support
        /// gantry systems where the axes can be at angles other than 90 degrees.</remarks>
        [DataMember(Order = 1)]
        public List<Double> ActuatorPositions
        {
            get { return actuatorPositions; }
            // Unlike MotionStatus.Actuators, this setter stores null as given.
            set { actuatorPositions = value; }
        }

    }

    /// <summary>
    /// This class represents the status of an actuator.  The current set of values should
    /// be expanded over time to provide more status information.  At this time, we provide
    /// only fault/no fault.
    /// </summary>
    [DataContract(Name = "ActuatorStatus")]
    public class ActuatorStatus
    {
        /// <summary>
        /// The index of the actuator that this status corresponds to.  We add the index as a backup
        /// to disambiguate the actuator status in the absence of the ordering order.
        /// </summary>
        [DataMember(Order = 1)]
        public Int32 mActuatorIndex;

    }

    /// <summary>
    /// Class MotionStatus
    /// </summary>
    [DataContract(Name = "MotionStatus")]
    public class MotionStatus
    {
        /// <summary>
        /// Backing field for Actuators
        /// </summary>
        private List<ActuatorStatus> actuators;

        /// <summary>
        /// Initializes a new instance with an empty list of actuators.
        /// </summary>
        public MotionStatus()
        {
            // Starts empty so actuators can be appended without a null check.
            actuators = new List<ActuatorStatus>();
        }

        /// <summary>
        /// Gets or sets the actuators - Note that the order of the actuators MUST match
        /// the order of the actuator positions!
        /// </summary>
        /// <value>The actuators.</value>
        [DataMember(Order = 1)]
        public List<ActuatorStatus> Actuators
        {
            get { return actuators; }
            // Null is replaced by an empty list, so Actuators is never null through this setter.
            set { actuators = value == null ? new List<ActuatorStatus>() : value; }
        }

    }
}
