/*
 * Describes one alarm for serialization: its name, description, trigger expression, priority,
 * group, on and off messages and auto-acknowledge flag. The numbered member order fixes the data
 * contract layout. When serialized through ICustomSerializable, the alarm becomes a project
 * content entry keyed by its name.
 */
using System;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Cognex.Designer.ProjectConverter.DataContracts.Alarms
{
    [DataContract]
    public class AlarmDefinition : ICustomSerializable
    {
        [Content, DataMember(Order = 1)]
        public bool AutoAcknowledge { get; set; }

        /// <summary>
        /// Unlike the other members, Name has no Content attribute; it is used as the content
        /// entry's key instead.
        /// </summary>
        [DataMember(Order = 2)]
        public string Name { get; set; }

        [Content, DataMember(Order = 3)]
        public string Description { get; set; }

        [Content("ExpressionData"), DataMember(Order = 4)]
        public ExpressionData Expression { get; set; }

        [Content, DataMember(Order = 5)]
        public Int32 Priority { get; set; }

        [Content, DataMember(Order = 6)]
        public string Group { get; set; }

        [Content, DataMember(Order = 7)]
        public string OffMessage { get; set; }

        [Content, DataMember(Order = 8)]
        public string OnMessage { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ToSerializableObject()
        {
            // Name goes in the slot that holds a path elsewhere, so two alarms with the same name
            // produce entries with the same key.
            return new ProjectContent(Name, "File containing alarm definitions.", this);
        }
    }
}
