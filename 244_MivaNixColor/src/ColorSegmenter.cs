/*
 * Wraps a native color segmenter object through a handle that every other member passes to the
 * native library. The public constructor asks the native side to build an instance, raises any
 * returned error, then stores the result, while the internal one adopts an existing handle. Native
 * change notifications reach managed subscribers through a nested handler whose callback converts
 * the native sender and arguments before raising.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.Color
{
   /// <summary> 
   /// ColorSegmenter
   /// Contained under <see cref="MivaNix.Color"/>
   /// typeAlias cont::compact::ColorSegmenter 
   /// 
   /// </summary>
   public sealed partial class ColorSegmenter : ChangedEventShareableBase, IObject
   {
      #region member variables
      /// <summary>
      /// Null here means disposed; the interop members check it and throw ObjectDisposedException.
      /// </summary>
      private InteropHandle _interopHandle;
      #endregion

      public const long SfColorRangeCollection = 1;

      #region constructors
      /// <summary>
      /// Construct a new instance of a ColorSegmenter.
      /// </summary>
      public ColorSegmenter()
      {
         InstanceData thrownException;
         InstanceData __OutResult_;
         thrownException = InteropSupport.MivaNix_Color_ColorSegmenter_Construct_(out __OutResult_);
         // Raises the native error before the handle is stored, so a failed native construction
         // throws and no handle is wrapped.
         thrownException.ThrowIfError();
         _interopHandle = new InteropHandle(__OutResult_);
      }
      #endregion

      #region lifetime extention constructors
      /// <summary>
      ///   Internal constructor.
      /// </summary>
      internal ColorSegmenter(InteropHandle handle)
      {
         _interopHandle = handle;
      }
      #endregion

      #region ChangedEvent Support

      private class ChangedEvent
         : InteropEventHandler<ChangedEventArgs>
      {
         /// <summary>
         /// Held in a field so the same delegate stays reachable from this handler while native
         /// code may call it.
         /// </summary>
         private InteropSupport.ColorSegmenterChangedEventCallback callback;

         public ChangedEvent()
         {
            callback = delegate(InstanceData sender, InstanceData arg0)
               {
                  Raise(
                     Conversion.GetObject<object>(sender),
                     Conversion.GetObject<ChangedEventArgs>(arg0)
                     );
               };
         }

         protected override void Subscribe(
            IntPtr eventSource,
            long subscriberId,
            IntPtr releaseGCHandleFP
            )
         {
            InteropSupport.MivaNix_Color_ColorSegmenter_ChangedEvent_Subscribe(
               eventSource, subscriberId, callback, releaseGCHandleFP
               ).ThrowIfError();
         }

         protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
         {
            InteropSupport.MivaNix_Color_ColorSegmenter_ChangedEvent_Unsubscribe(
               eventOwner,
               subscriberId
               ).ThrowIfError();
         }
      }
      #endregion ChangedEvent Support
   }
}
