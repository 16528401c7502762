/*
 * Exposes one property of a VisionPro object as a tag by wrapping it in a CogPropertyWatcher built
 * from the subject and m_propertyPath. Update must run before the other members are used, because
 * it sets the watcher, the read-only flag and the data type. Reads and writes then pass straight
 * through the watcher, and the watcher's Changed event is forwarded as a tag value change.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.VisionPro;
using System;
using System.ComponentModel;

namespace Cognex.Designer.VisionPro.Internal
{
   #pragma warning disable 1591

   /// <summary>
   /// Tag representing Vision Pro Property.
   /// </summary>
   internal partial class VisionProTag : Tag
   {
      // 
      // instance members
      //
      private object m_subject;
      /// <summary>
      /// Cached from the property descriptor during Update, so both reflect the property on the
      /// latest subject.
      /// </summary>
      private bool m_isReadOnly;
      private Type m_dataType;

      //-----------------------------------------------------------------------
      public void Update(object newSubject)
      {
         m_subject = newSubject;
         // Assigning through InternalPropertyWatcher moves the Changed subscription from the old
         // watcher to the new one, so events from the previous subject stop reaching this tag.
         InternalPropertyWatcher = new CogPropertyWatcher(m_subject, m_propertyPath);
         m_isReadOnly = PropertyWatcher.PropertyDescriptor.IsReadOnly;
         m_dataType = PropertyWatcher.PropertyDescriptor.PropertyType;
         // Listeners receive the new subject's value at once, without waiting for the property to
         // fire Changed.
         RaiseValueChange(GetTagValue());
      }

      //-----------------------------------------------------------------------
      protected override Type GetDataType()
      {
         return m_dataType;
      }

      //-----------------------------------------------------------------------
      protected override bool GetIsConnected()
      {
         return PropertyWatcher.IsConnected;
      }

      //-----------------------------------------------------------------------
      protected override bool GetIsReadOnly()
      {
         return m_isReadOnly;
      }

      //-----------------------------------------------------------------------
      protected override object GetTagValue()
      {
         return PropertyWatcher.Value;
      }

      //-----------------------------------------------------------------------
      protected override void SetTagValue(object value)
      {
         PropertyWatcher.Value = value;
      }

      //-----------------------------------------------------------------------
      private CogPropertyWatcher PropertyWatcher
      {
         get;
         set;
      }

      //-----------------------------------------------------------------------
      private CogPropertyWatcher InternalPropertyWatcher
      {
         // Synchronized locks on this instance, so two concurrent swaps cannot leave a handler
         // attached to a watcher that is no longer current.
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
         set
         {
            if (PropertyWatcher != null)
            {
               PropertyWatcher.Changed -= HandlePropertyWatcherChanged;
            }
            PropertyWatcher = value;
            if (PropertyWatcher != null)
            {
               PropertyWatcher.Changed += HandlePropertyWatcherChanged;
            }
         }
      }

      //-----------------------------------------------------------------------
      private void HandlePropertyWatcherChanged(object sender, CogChangedEventArgs e)
      {
         // Reads the value from the current watcher instead of the event args, so the tag reports
         // the property's value at the time the event is handled.
         RaiseValueChange(PropertyWatcher.Value);
      }

      #pragma warning restore 1591
   }
}
