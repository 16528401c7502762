/*
 * Data contract for one node of a sequence tree. It holds child items, links, layout offsets, a
 * reference and type, and several DataStateDictionary members. At serialization it becomes a
 * ProjectContent keyed by Reference and Type, with both operation dictionaries added. Script data
 * is stored under "Annotations". For the ResultExtractor4 type, a Configuration entry already
 * present in the content is then moved to "Annotations". Because that move runs after the script
 * data step, for this type the Configuration value replaces any script data.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Expressions;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    [DataContract]
    public sealed class SequenceItem : ICustomSerializable
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Children and Links start as empty arrays so newly constructed items can be enumerated
        /// without null checks. Deserialized items get no such guarantee, because
        /// DataContractSerializer does not run constructors.
        /// </summary>
        public SequenceItem()
        {
            Children = new SequenceItem[0];
            Links = new SequenceLink[0];
        }

        [DataMember(Order = 1)]
        [SubContent]
        public SequenceItem[] Children { get; set; }

        [DataMember(Order = 2)]
        [System.Obsolete("For backwards-compatibility only. Use ConditionExpression instead.")]
        public string Condition { get; set; }

        [DataMember(Order = 3)]
        [Content]
        public string Comment { get; set; }

        [DataMember(Order = 4)]
        public bool IsUserCreated { get; set; }

        [SubContent]
        [DataMember(Order = 5)]
        public SequenceLink[] Links { get; set; }

        [Content]
        [DataMember(Order = 6)]
        public double OffsetX { get; set; }

        [Content]
        [DataMember(Order = 7)]
        public double OffsetY { get; set; }
        [DataMember(Order = 8)]
        public string Reference { get; set; }
        [DataMember(Order = 9)]
        public string Type { get; set; }
        [Content]
        [DataMember(Order = 10)]
        public DataStateDictionary Configuration { get; set; }
        [DataMember(Order = 11)]
        public DataStateDictionary ScriptData { get; set; }

        [DataMember(Order = 12)]
        public DataStateDictionary InputOperations { get; set; }

        [DataMember(Order = 13)]
        public DataStateDictionary OutputOperations { get; set; }

        [Content("Condition")]
        [DataMember(Order = 14)]
        public ExpressionData ConditionExpression { get; set; }

        /// <summary>
        /// Returns a serializable object which can be serialized using the DataContractSerializer.
        /// </summary>
        /// <returns>a serializable object which can be serialized using the DataContractSerializer</returns>
        public object ToSerializableObject()
        {
            ProjectContent content = new ProjectContent(Reference, Type, this);

            // Both operation dictionaries are added whether or not they are null.
            content.Content.Add("InputOperations", InputOperations);
            content.Content.Add("OutputOperations", OutputOperations);

            // Add ScriptData to Content
            if (ScriptData != null)
            {
                // The warning is logged only when an existing Annotations value is non-null. The
                // indexer assignment then either overwrites the key or creates it.
                if (content.Content.TryGetValue("Annotations", out var existingAnnotations) && existingAnnotations != null)
                {
                    logger.Warn("Existing annotations are replaced by script data for item type " + Type);
                }
                content.Content["Annotations"] = ScriptData;
            }

            // For this type, the Configuration entry is removed and its value, possibly null, is
            // stored under Annotations. This overwrites any ScriptData placed there just above,
            // and a warning is logged whenever the previous value was non-null.
            if (Type == "Cognex.Analytics.Results.ResultExtractor4")
            {
                if (content.Content.TryGetValue("Configuration", out var configuration))
                {
                    content.Content.Remove("Configuration");
                    if (content.Content.TryGetValue("Annotations", out var value) && value != null)
                    {
                        logger.Warn("Existing annotations are replaced by the configuration.");
                    }
                    content.Content["Annotations"] = configuration;
                }
            }

            return content;
        }
    }
}
