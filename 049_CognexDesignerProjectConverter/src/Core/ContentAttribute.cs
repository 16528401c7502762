using System;

namespace Cognex.Designer.ProjectConverter.Core
{
   /// <summary>
   /// AllowMultiple is false, so each property can carry only one content name.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
   public class ContentAttribute : Attribute
   {
      private readonly string m_name;

      /// <inheritdoc/>
      public ContentAttribute() : this(null) { }

      /// <inheritdoc/>
      public ContentAttribute(string contentName)
      {
         // A null name means the property's own name is used at serialization time.
         // AlarmDefinition passes nameof(ExpressionData), so Expression is stored under
         // "ExpressionData".
         m_name = contentName;
      }

      /// <summary>
      /// Gets the specified name of the item that will be used for serialization. If not specified then the real property name is used.
      /// </summary>
      public string ContentName
      {
         get { return m_name; }
      }
   }

}
