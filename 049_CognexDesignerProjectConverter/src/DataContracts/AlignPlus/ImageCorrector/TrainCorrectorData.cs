using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Expressions;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Newtonsoft.Json;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.AlignPlus.ImageCorrector
{
    /// <summary>
    /// The DataState properties are read through protobuf-net's DataMember order, while JSON output
    /// comes from the Raw64 properties. The orders 1 to 5 must stay stable for stored data to keep
    /// loading.
    /// </summary>
    [DataContract(Name = "TrainCorrectorData")]
    public class TrainCorrectorData
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private DataState m_saveCorrector;
        private DataState m_saveHandEye;
        private DataState m_saveRotationDeg;
        private DataState m_saveXAxisAlignment;
        private DataState m_saveHandednessSwap;

        /// <summary>
        ///     Gets or sets the save corrector item.
        ///     After conversion it contains a <see cref="string" /> with Base64-encoded <see cref="LargeObjectValue" />.
        /// </summary>
        [DataMember(Order = 1)]
        [JsonIgnore]
        public DataState SaveCorrector
        {
            // The property returns the stored DataState as is, and the getter never converts it.
            // Base64 output is produced only by SaveCorrectorRaw64.
            get { return m_saveCorrector; }
            set { m_saveCorrector = value; }
        }

        /// <summary>
        ///     Gets string property that should be used for serialization only.
        ///     It contains a <see cref="string" /> with Base64-encoded <see cref="LargeObjectValue" />.
        /// </summary>
        [JsonProperty("SaveCorrector")]
        public string SaveCorrectorRaw64
        {
            get
            {
                // This yields null when the item is missing or holds a value other than
                // LargeObjectValue. In both cases the JSON "SaveCorrector" key is written as null
                // rather than left out.
                return SaveCorrector != null && SaveCorrector.GetValue() is LargeObjectValue value ? value.Data64 : null;
            }
        }

        /// <summary>
        ///     Gets or sets the Save hand-eye correction flag item.
        ///     After conversion it contains a <see cref="string" /> with Base64-encoded <see cref="LargeObjectValue" />.
        /// </summary>
        [JsonIgnore]
        [DataMember(Order = 2)]
        public DataState SaveHandEye
        {
            get { return m_saveHandEye; }
            set { m_saveHandEye = value; }
        }

        /// <summary>
        ///     Gets string property that should be used for serialization only.
        ///     It contains a <see cref="string" /> with Base64-encoded <see cref="LargeObjectValue" />.
        /// </summary>
        [JsonProperty("SaveHandEye")]
        public string SaveHandEyeRaw64
        {
            get
            {
                // The same rule applies as for SaveCorrectorRaw64. A missing item or a value of
                // another type produces null under the "SaveHandEye" key.
                return SaveHandEye != null && SaveHandEye.GetValue() is LargeObjectValue value ? value.Data64 : null;
            }
        }

        /// <summary>
        ///     Gets or sets the Save corrected pixel rotation item.
        ///     After conversion it contains a <see cref="double" /> value.
        /// </summary>
        [DataMember(Order = 3)]
        public DataState SaveRotationDeg
        {
            // There is no JsonIgnore and no Raw64 counterpart, so this DataState is serialized to
            // JSON directly.
            get { return m_saveRotationDeg; }
            set { m_saveRotationDeg = value; }
        }

        /// <summary>
        ///     Gets or sets the Save corrected pixel X-axis alignment item.
        ///     After conversion it contains a <see cref="bool" /> value.
        /// </summary>
        [DataMember(Order = 4)]
        public DataState SaveCorrectedPixelXAxisAlignment
        {
            // The public property is named for the corrected pixel, but it is backed by
            // m_saveXAxisAlignment. Renaming either one does not change the DataMember order.
            get { return m_saveXAxisAlignment; }
            set { m_saveXAxisAlignment = value; }
        }

        /// <summary>
        ///     Gets or sets the Save corrected pixel handedness swap item.
        ///     After conversion it contains a <see cref="bool" /> value.
        /// </summary>
        [DataMember(Order = 5)]
        public DataState SaveCorrectedPixelHandednessSwap
        {
            get { return m_saveHandednessSwap; }
            set { m_saveHandednessSwap = value; }
        }
    }
}
