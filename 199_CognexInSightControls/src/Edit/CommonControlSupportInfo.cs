using System.Linq;

using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Edit
{
   /// <summary>
   /// Abstract class which exposes information and functions needed by the CommonControlSupport module from
   /// a controller
   /// </summary>
   public abstract class CommonControlSupportInfo
   {
      /// <summary>
      /// Clipboard and selection operations that a concrete subclass routes to one specific
      /// control.
      /// </summary>
      internal abstract void Copy();
      internal abstract void Cut();
      internal abstract void Paste();
      internal abstract void SelectAll();
      internal abstract string SelectedText { get; }
      internal abstract int SelectionLength { get; }
      internal abstract int SelectionStart { get; }
   }
}
