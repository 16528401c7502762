using Cognex.Designer.Core.ApplicationBuilder;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.VisionPro.ToolBlock;
using NLog;
using System;
using Cognex.VisionPro.QuickBuild;
using System.Data;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Internal.ToolBlock
{
   /// <summary>
   /// Tag representing the vision pro toolblock's record
   /// </summary>
   internal partial class RecordTag : Tag
   {
      /// <summary>
      /// Holds the last record passed to UpdateRecordValue; it stays null until the first update.
      /// </summary>
      private ICogRecord m_recordValue;

      /// <summary>
      /// Update the record value and raise the NewValue event
      /// </summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Safe to ignore"),
       System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "o", Justification = "<Pending>")]
      public void UpdateRecordValue(ICogRecord newValue)
      {
         // The record is stored before the event is raised so handlers that call GetTagValue see
         // the new record.
         m_recordValue = newValue;
         // The change is raised on every call, including when the same record or null is passed
         // again.
         RaiseValueChange(newValue);
      }

      /// <summary>
      /// Get the base data type
      /// </summary>
      /// <returns></returns>
      protected override Type GetDataType()
      {
         return typeof(ICogRecord);
      }

      /// <summary>
      /// Get whether the tag is a connected
      /// </summary>
      /// <returns></returns>
      protected override bool GetIsConnected()
      {
         return m_isConnected;
      }

      /// <summary>
      /// Get whether the tag is readonly
      /// </summary>
      /// <returns></returns>
      protected override bool GetIsReadOnly()
      {
         // Always read-only; records reach this tag only through UpdateRecordValue.
         return true;
      }

      /// <summary>
      /// Get the current value of the tag
      /// </summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "o", Justification = "<Pending>")]
      protected override object GetTagValue()
      {
         return m_recordValue;
      }

      /// <summary>
      /// Set the value of the tag.
      /// (Tag is readonly so just throws an exception.)
      /// </summary>
      protected override void SetTagValue(object value)
      {
         // Every write attempt throws ReadOnlyException, which matches GetIsReadOnly returning
         // true.
         throw new ReadOnlyException(VisionProStrings.ReadOnlyError);
      }
   }
}
