using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Expressions;

namespace Cognex.Designer.ProjectConverter.DataContracts.Alarms
{
   /// <summary>
   /// Alarm Definition
   /// </summary>
   [DataContract]
   public class AlarmDefinition : ICustomSerializable
   {
      /// <summary>
      /// Gets or sets whether all messages regarding this alarm will be automatically
      /// acknowledged in the system. The default value is false, which means the user
      /// needs to acknowledge any alarm manually in order to have it deactivated.
      /// </summary>
      [Content]
      [DataMember(Order = 1)]
      public bool AutoAcknowledge { get; set; }

      /// <summary>
      /// Gets or sets the alarm name.
      /// </summary>
      [DataMember(Order = 2)]
      public string Name { get; set; }

      /// <summary>
      /// Gets or sets the description of the alarm.
      /// </summary>
      [Content]
      [DataMember(Order = 3)]
      public string Description { get; set; }

      /// <summary>
      /// Gets or sets the expression that will activate this alarm.
      /// </summary>
      [Content(nameof(ExpressionData))]
      [DataMember(Order = 4)]
      public ExpressionData Expression { get; set; }

      /// <summary>
      /// Gets or sets the priority of the alarm. It is used when the alarm is displayed to the user, for instance
      /// how it sorted or colored.
      /// </summary>
      [Content]
      [DataMember(Order = 5)]
      public int Priority { get; set; }

      /// <summary>
      /// Gets or sets the group the alarm is associated with.
      /// </summary>
      [Content]
      [DataMember(Order = 6)]
      public string Group { get; set; }

      /// <summary>
      /// Gets or sets the message that will indicate that the alarm is no longer active.
      /// </summary>
      [Content]
      [DataMember(Order = 7)]
      public string OffMessage { get; set; }

      /// <summary>
      /// Gets or sets the message that will indicate that the alarm is active.
      /// </summary>
      [Content]
      [DataMember(Order = 8)]
      public string OnMessage { get; set; }

      #region ICustomSerializable members

      /// <inheritdoc/>
      public object ToSerializableObject()
      {
         // The alarm Name doubles as the content name. The content kind is the fixed key
         // "Alarms.Definition".
         return new ProjectContent(Name, "Alarms.Definition", this);
      }
      #endregion
   }
}
