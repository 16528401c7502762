/*
 * Selection set for the HOOPS view that fixes the selection level at entity when it is built.
 * Otherwise it keeps HSelectionSet's behavior, because every select, subentity select and deselect
 * override forwards its arguments unchanged to the base.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
  internal class CogHSelectionSet : HSelectionSet
  {
    public CogHSelectionSet(HBaseView view) : base(view)
    {
      // Set in the constructor so that the level is in place before any select call reaches this
      // set.
      SetSelectionLevel(HSelectLevel.HSelectionLevelEntity);
    }

    #region override
    /// <summary>
    /// The five SelectSubentity overloads differ only in which of faces, vertex1, vertex2 and
    /// emit_message they carry, and each one calls the base overload that takes the same arguments.
    /// </summary>
    public override void SelectSubentity(Int64 key, int num_include_keys, Int64[] include_keys, int count)
    {
      base.SelectSubentity(key, num_include_keys, include_keys, count);
    }
    public override void SelectSubentity(Int64 key, int num_include_keys, Int64[] include_keys, int count, Int32[] faces)
    { base.SelectSubentity(key, num_include_keys, include_keys, count, faces); }
    public override void SelectSubentity(Int64 key, int num_include_keys, Int64[] include_keys, int count, Int32[] faces, Int32[] vertex1)
    { base.SelectSubentity(key, num_include_keys, include_keys, count, faces, vertex1); }
    public override void SelectSubentity(Int64 key, int num_include_keys, Int64[] include_keys, int count, Int32[] faces, Int32[] vertex1, Int32[] vertex2)
    { base.SelectSubentity(key, num_include_keys, include_keys, count, faces, vertex1, vertex2); }
    public override void SelectSubentity(Int64 key, int num_include_keys, Int64[] include_keys, int count, Int32[] faces, Int32[] vertex1, Int32[] vertex2, bool emit_message)
    { base.SelectSubentity(key, num_include_keys, include_keys, count, faces, vertex1, vertex2, emit_message); }
    public override void Select(Int64 key, int num_include_keys, Int64[] include_keys, bool emit_message)
    {
      base.Select(key, num_include_keys, include_keys, emit_message);
    }
    public override void DeSelect(Int64 key, int num_include_keys, Int64[] include_keys, bool emit_message)
    {
      base.DeSelect(key, num_include_keys, include_keys, emit_message);
    }
    /// <summary>
    /// This class keeps no state of its own, so clearing the selection is left entirely to the
    /// base.
    /// </summary>
    public override void DeSelectAll()
    {
      base.DeSelectAll();
    }

    #endregion

  }
}
