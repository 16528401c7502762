/*
 * Base for controls that host a child editor chosen by the runtime type of their subject. A static
 * table, built from every EditorForAttribute found, maps subject types to editor control types.
 * When the subject changes, the current editor is kept if it already has the right type. Otherwise
 * a new editor is created, docked to fill the host and swapped into Controls, and the old one is
 * removed and disposed. Derived classes then hand the subject to the editor through
 * OnSetSubjectOfDynamicallyCreatedControl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MivaNix;
using EventArgs = System.EventArgs;
using MivaNix.Implementation;
using MivaNix.Meta;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
  // ******************************************************************************
  // ******************************************************************************
  // *****                            DynamicEditBase                         *****
  // ******************************************************************************
  // ******************************************************************************
  public abstract class DynamicEditBase<TAttrType, TActualBaseType> : EditControlBase
    where TAttrType : Attribute
    where TActualBaseType:Control
  {
    #region Construction and destruction

    public DynamicEditBase()
      : this(false, false)
    {
    }

    public DynamicEditBase(bool subjectInUse, bool enableDelegateQueuing)
      : base(false, enableDelegateQueuing, false)
    {
      SubjectInUse = subjectInUse;
    }

    #endregion

    #region Base Class Overrides
    // -----------------------
    // DynamicEditBase.OnEditControlChanged
    // -----------------------
    protected virtual void OnEditControlChanged()
    {
    }
    // -----------------------
    // DynamicEditBase.OnEditControlChanging
    // -----------------------
    protected virtual void OnEditControlChanging()
    {
    }

    // -----------------------
    // DynamicEditBase.OnSubjectChanged
    // -----------------------
    protected override void OnSubjectChanged(EventArgs e)
    {
      // Derived classes get OnEditControlChanging before the editor is replaced. They get
      // OnEditControlChanged after the EditControl field is updated but before the subject is
      // passed to the editor.
      OnEditControlChanging();

      using (new WaitCursor())
      {
        Control prevEditControl = (Control)EditControl;
        ConstructEditControlAndUpdateField(GetSubject());

        OnEditControlChanged();

        if (EditControl != null)
          OnSetSubjectOfDynamicallyCreatedControl(EditControl, GetSubject());

        // Out with the old...
        if (prevEditControl != null && !StaticUtilities.IsSameReference(prevEditControl, EditControl))
        {
          Controls.Remove(prevEditControl);
          Controls.Add((Control)EditControl); // in with the new
          prevEditControl.Dispose();
        }
        else if (!Controls.Contains((Control)EditControl))
        {
          Controls.Add((Control)EditControl);
        }
      }
      base.OnSubjectChanged(e);
    }
    #endregion

    protected TActualBaseType EditControl;
    protected abstract void OnSetSubjectOfDynamicallyCreatedControl(TActualBaseType ctl, object subject);

    #region Static utilities
    private static TActualBaseType ConstructEditControl(object subject)
    {
      Type editControlType = GetEditControlType(subject);
      if (editControlType != null)
      {
        return (TActualBaseType)Activator.CreateInstance(editControlType);
      }

      return null;
    }
    #endregion

    #region Private utilities
    // -----------------------
    // DynamicEditBase.ConstructEditControlAndUpdateField
    // Create a new edit control when the value needs a different
    // editor type and store it in the EditControl field.
    // -----------------------
    void ConstructEditControlAndUpdateField(object value)
    {
      Type editControlType = GetEditControlType(value);
      if (editControlType != null)
      {
        // An editor of the same type is reused, so switching between two subjects of one type
        // creates no new control.
        if (EditControl == null || editControlType != EditControl.GetType())
        {
          TActualBaseType newEditControl = DynamicEditBase<TAttrType, TActualBaseType>.ConstructEditControl(value);
          // With AutoSize on, the host takes the editor's size as its minimum, and with
          // GrowAndShrink also as its maximum, which fixes it at that size.
          if (AutoSize)
          {
            if (AutoSizeMode == AutoSizeMode.GrowAndShrink)
              MaximumSize = newEditControl.Size;
            MinimumSize = newEditControl.Size;
          }
          newEditControl.Dock = DockStyle.Fill;
          EditControl = newEditControl;
        }
      }
      else
      {
        // A null subject, or one with no registered editor, clears the field.
        EditControl = null;
      }
    }
    #endregion

    #region Lookup of subject to its corresponding edit control
    /// <summary>
    /// Each closed generic form of this class has its own static table, built once by its static
    /// constructor.
    /// </summary>
    private static readonly Dictionary<Type, Type> SubjectEditorLookup;

    static DynamicEditBase()
    {
      SubjectEditorLookup = new Dictionary<Type, Type>();
      foreach (EditorForAttribute attr in ClassLevelAttributeReader.FindAllAttributes<EditorForAttribute>(null))
      {
        // Dictionary.Add throws on a second attribute for the same subject type, which fails the
        // type initializer.
        SubjectEditorLookup.Add(attr.SubjectType, attr.EditorType);
      }
    }

    static Type GetEditControlType(Object subject)
    {
      if (subject == null) return null;
      // Lookup is by exact type: a subclass of a registered subject type finds no editor unless it
      // is registered itself.
      if (SubjectEditorLookup.ContainsKey(subject.GetType()))
      {
        return SubjectEditorLookup[subject.GetType()];
      }
      return null;
    }
    #endregion
  }
}
