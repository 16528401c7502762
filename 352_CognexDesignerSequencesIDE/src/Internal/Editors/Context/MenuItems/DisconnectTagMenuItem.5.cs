/*
 * Adds a context menu command that detaches a pin from its tag by setting the pin's Operation to
 * null. The entry shows only for Pin subjects. It is enabled only when the base check passes, the
 * pin does not refuse disconnection, and an Operation is currently set.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.Sequences.IDE.Properties;
using System.Composition;
using Cognex.Designer.IDE;


namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context.MenuItems
{
   [ExportContextMenuEntry(typeof(Resources), nameof(Resources._DisconnectTag), OrderSet = 1, CategorySet = "0New")]
   [Shared]
   internal class DisconnectTagMenuItem : SingleSubjectMenuItem
   {
      [ImportingConstructor]
      public DisconnectTagMenuItem(IDevEnvModeProvider modeProvider) : base(modeProvider)
      {
      }


      protected override void InternalExecuteDefault(object subject)
      {
         if (subject is Pin pin)
         {
            pin.Operation = null;
         }
      }


      protected override bool InternalGetIsEnabled(object subject)
      {
         if (!base.InternalGetIsEnabled(subject))
         {
            return false;
         }
         var pin = subject as Pin;
         // A pin that does not implement IPinAccessControl yields null here, so it is not vetoed;
         // a null subject falls through and fails the final check.
         if ((pin as IPinAccessControl)?.CanDisconnectTag() == false)
         {
            return false;
         }
         return pin?.Operation != null;
      }


      protected override bool InternalGetIsVisible(object subject)
      {
         return subject is Pin;
      }
   }
}
