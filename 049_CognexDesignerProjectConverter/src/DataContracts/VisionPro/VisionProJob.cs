/*
 * Groups two serializable record types for a VisionPro job: pins, which carry an input flag, a
 * name and a path, and tags, which carry a name and a path. The outer class has no members of its
 * own and only scopes the two nested types. Each nested type sets an explicit data contract name,
 * so its contract name does not come from the nested class name, and member order follows the
 * Order values.
 */
using System;

namespace Cognex.Designer.ProjectConverter.DataContracts.VisionPro
{
    /// <summary>
    /// A serializable representation of a VisionPro Job's Pins and Tags.
    /// </summary>
    public class VisionProJob
    {
        /// <summary>
        /// Both attributes apply: [Serializable] lets field-based serializers copy the three
        /// private fields, while the data contract exposes the properties in the order IsInput,
        /// Name, Path.
        /// </summary>
        [Serializable]
        [System.Runtime.Serialization.DataContract(Name = "VisionProJobPin")]
        public class JobPin
        {
            #region Serializable Properties

            /// <summary>
            /// Gets/Sets the IsInput flag.
            /// </summary>
            [System.Runtime.Serialization.DataMember(Order = 1)]
            public bool IsInput
            {
                get => _isInput;
                set => _isInput = value;
            }

            /// <summary>
            /// Gets/Sets the pin name.
            /// </summary>
            [System.Runtime.Serialization.DataMember(Order = 2)]
            public string Name
            {
                get => _pinName;
                set => _pinName = value;
            }

            /// <summary>
            /// Gets/Sets the pin path.
            /// </summary>
            [System.Runtime.Serialization.DataMember(Order = 3)]
            public string Path
            {
                get => _pinPath;
                set => _pinPath = value;
            }

            #endregion

            #region Fields

            /// <summary>
            /// These are backing fields, so a new pin has IsInput false and a null name and path
            /// until they are set.
            /// </summary>
            private bool _isInput;
            private string _pinName;
            private string _pinPath;

            #endregion
        }

        /// <summary>
        /// Same layout as JobPin without the input flag, with contract members Name and then Path.
        /// </summary>
        [Serializable]
        [System.Runtime.Serialization.DataContract(Name = "VisionProJobTag")]
        public class JobTag
        {
            #region Serializable Properties

            /// <summary>
            /// Gets/Sets the tag name.
            /// </summary>
            [System.Runtime.Serialization.DataMember(Order = 1)]
            public string Name
            {
                get => _tagName;
                set => _tagName = value;
            }

            /// <summary>
            /// Gets/Sets the tag path.
            /// </summary>
            [System.Runtime.Serialization.DataMember(Order = 2)]
            public string Path
            {
                get => _tagPath;
                set => _tagPath = value;
            }

            #endregion

            #region Fields

            private string _tagName;
            private string _tagPath;

            #endregion
        }
    }
}
