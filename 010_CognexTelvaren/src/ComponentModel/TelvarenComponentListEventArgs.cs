/*
 * Pairs a list position with the component at that position for event handlers; both are fixed at
 * construction and only read afterwards.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
   [CoverageExcludeAttribute]
   public class TelvarenComponentListEventArgs : EventArgs
   {
      readonly int _index;
      readonly ITelvarenComponent _item;

      public int Index { get { return _index; } }
      public ITelvarenComponent Item { get { return _item; } }

      public TelvarenComponentListEventArgs(int index, ITelvarenComponent item)
      {
         _index = index;
         _item = item;
      }
   }
}
