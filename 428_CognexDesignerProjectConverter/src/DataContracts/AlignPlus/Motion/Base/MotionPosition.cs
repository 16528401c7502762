/*
 * Defines three motion data contracts: a position as a list of actuator values, an actuator status
 * holding an index, and a motion status holding a list of actuator statuses. MotionStatus keeps
 * its list non-null through normal code paths. The constructor starts it empty, and the setter
 * turns a null assignment into a new empty list. ActuatorPositions has no such guard.
 */
using System.Collections.Generic;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Misc.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Geom2D.Internal;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Features.Blade.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Persistence.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Calibration.Base;
using Cognex.Designer.ProjectConverter.Core.Utilities;
using Cognex.Designer.ProjectConverter.Core.Services;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Extensions;

namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.Motion.Base
{
    [DataContract(Name = "MotionPosition")]
    public class MotionPosition
    {
        /// <summary>
        /// Left null until assigned, since neither a constructor nor a setter supplies a default.
        /// </summary>
        [DataMember(Order = 1)]
        public List<double> ActuatorPositions { get; set; }
    }

    [DataContract(Name = "ActuatorStatus")]
    public class ActuatorStatus
    {
        /// <summary>
        /// A public field rather than a property, so it is serialized directly; it starts at 0
        /// unless set.
        /// </summary>
        [DataMember(Order = 1)]
        public int mActuatorIndex = 0;
    }

    [DataContract(Name = "MotionStatus")]
    public class MotionStatus
    {
        private List<ActuatorStatus> mActuators;

        [DataMember(Order = 1)]
        public List<ActuatorStatus> Actuators {
            get => mActuators;
            // Assigning null stores a new empty list, so afterwards Actuators.Count is 0 instead
            // of throwing on access.
            set {
                if (value == null) {
                    value = new List<ActuatorStatus>();
                }
                mActuators = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MotionStatus()
        {
            // Starts with an empty list so a new instance can be enumerated or appended to at
            // once.
            mActuators = new List<ActuatorStatus>();
        }
    }
}
