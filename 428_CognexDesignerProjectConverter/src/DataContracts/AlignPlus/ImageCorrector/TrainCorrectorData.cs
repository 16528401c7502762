/*
 * Carries the stored states from training an image corrector as a data contract with five ordered
 * members. The corrector and hand-eye states are excluded from JSON as objects. Instead, two
 * getter-only properties publish them under their original JSON names as base64 text taken from
 * their large object values. The rotation, x-axis alignment and handedness swap states are written
 * unchanged by both serializers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Geom2D;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Misc.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Persistence.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Types;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Helpers;
using Newtonsoft.Json;
using Cognex.Designer.ProjectConverter.DataContracts.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.ImageCorrector
{
    [DataContract(Name = "TrainCorrectorData")]
    public class TrainCorrectorData
    {
        private static readonly NLog.Logger Log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// JsonIgnore affects only Json.NET; the data contract serializer still writes this member
        /// at order 1.
        /// </summary>
        [JsonIgnore]
        [DataMember(Order = 1)]
        public DataState SaveCorrector { get; set; }

        [DataMember(Order = 2)]
        [JsonIgnore]
        public DataState SaveHandEye { get; set; }

        [DataMember(Order = 3)]
        public DataState SaveRotationDeg { get; set; }

        [DataMember(Order = 4)]
        public DataState SaveCorrectedPixelXAxisAlignment { get; set; }

        [DataMember(Order = 5)]
        public DataState SaveCorrectedPixelHandednessSwap { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TrainCorrectorData()
        {
        }

        /// <summary>
        /// Yields null when the state is missing or its value is not a LargeObjectValue. Because
        /// there is no setter, this name carries data out in JSON but is not read back into the
        /// object.
        /// </summary>
        [JsonProperty("SaveCorrector")]
        public string SaveCorrectorRaw64 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => (SaveCorrector == null) ? null : (SaveCorrector.GetValue() as LargeObjectValue)?.Data64;
        }

        /// <summary>
        /// Applies the same null handling as SaveCorrectorRaw64, but to the hand-eye state.
        /// </summary>
        [JsonProperty("SaveHandEye")]
        public string SaveHandEyeRaw64 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => (SaveHandEye == null) ? null : (SaveHandEye.GetValue() as LargeObjectValue)?.Data64;
        }
    }
}
