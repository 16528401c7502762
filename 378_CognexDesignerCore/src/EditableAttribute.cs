using System;

namespace Cognex.Designer.Core
{
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class EditableAttribute : Attribute
  {
    private readonly int m_order;
    private readonly string[] m_requiredFeaturesReadOnly;
    private readonly bool m_allowEdit = true;

    public EditableAttribute(int order = 0)
    {
      this.m_order = order;
      this.m_requiredFeaturesReadOnly = new string[0];
    }

    /// <summary>
    /// The array is cloned, so later changes to the caller's array do not affect the attribute. A
    /// null array becomes empty.
    /// </summary>
    public EditableAttribute(int order = 0, params string[] requiredFeatures)
    {
      this.m_order = order;
      if (requiredFeatures == null)
        this.m_requiredFeaturesReadOnly = new string[0];
      else
        this.m_requiredFeaturesReadOnly = (string[]) requiredFeatures.Clone();
    }

    // the state's constructor is not in the sources: every state allows editing, in order 0
    public EditableAttribute(EditableState state)
    {
      this.m_requiredFeaturesReadOnly = new string[0];
    }

    /// <summary>
    /// Part 214's form: the reason's constructor is not in the sources; the property stays editable, in order 0.
    /// </summary>
    public EditableAttribute(NonEditableReason reason)
    {
      this.m_requiredFeaturesReadOnly = new string[0];
    }

    /// <summary>
    /// The HMI controls' form: the property is editable in the given mode, in order 0.
    /// </summary>
    public EditableAttribute(EditableMode mode)
    {
      this.Mode = mode;
      this.m_requiredFeaturesReadOnly = new string[0];
    }

    public EditableMode Mode { get; }

    /// <summary>
    /// Marks the property editable (true) or not editable (false), in order 0.
    /// </summary>
    public EditableAttribute(bool allowEdit)
    {
      this.m_allowEdit = allowEdit;
      this.m_requiredFeaturesReadOnly = new string[0];
    }

    /// <summary>
    /// False only where the attribute was given false; the order constructors allow editing.
    /// </summary>
    public bool AllowEdit => this.m_allowEdit;

    public int Order => this.m_order;

    /// <summary>
    /// This is never null, because both constructors set at least an empty array.
    /// </summary>
    public string[] RequiredFeatures => this.m_requiredFeaturesReadOnly;
  }
}
