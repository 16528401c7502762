using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// Describes a model configuration
    /// </summary>
    [DataContract(Name = "ModelConfigDescriptor")]
    public class CameraConfiguration
    {
        /// <summary>
        /// Model of the vision system
        /// </summary>
        [DataMember(Name = "model")]
        public string Model { get; internal set; }

        /// <summary>
        /// Model name of the vision system
        /// </summary>
        [DataMember(Name = "modelString")]
        public string ModelName { get; internal set; }

        /// <summary>
        /// Resolution of the vision system
        /// </summary>
        [DataMember(Name = "resolution")]
        public string Resolution { get; internal set; }

        /// <summary>
        /// Descriptors that uniquely distinguish this camera from others
        /// </summary>
        [DataMember(Name = "descriptors")]
        public Dictionary<string, string> Descriptors { get; internal set; }

        /// <summary>
        /// Copy this instance.
        /// </summary>
        /// <returns></returns>
        public CameraConfiguration Clone()
        {
            // MemberwiseClone is shallow, so the copy gets its own Descriptors dictionary;
            // adding or removing entries on one does not show up in the other.
            var clone = (CameraConfiguration)MemberwiseClone();
            if (Descriptors != null)
                clone.Descriptors = new Dictionary<string, string>(Descriptors, Descriptors.Comparer);
            return clone;
        }

        /// <summary>
        /// Returns String object that displays valuable Configuration information
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Throws if Descriptors is null, since Select is called on it directly. With no
            // descriptors the list part is empty and the output ends with the Descriptors header
            // and two line breaks.
            return string.Format("\tModel: {0}\n\tResolution: {1}\n\tDescriptors:\n{2}\n", Model, Resolution,
                string.Join("\n", Descriptors.Select(kv => string.Format("\t\t{0}: {1}", kv.Key, kv.Value))));
        }
    }
}
