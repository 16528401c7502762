/*
 * Picks, creates and hosts a child edit control for whatever subject is assigned to this control.
 * On each subject change it reads the subject's ATTR_TYPE attributes, of which only
 * EditorAttribute is handled. It looks for an editor type whose base type name resolves to Control
 * and which derives from ACTUAL_BASE_TYPE, creates it by reflection and docks it to fill. The new
 * control is then swapped into Controls in place of the old one. If the editor type is unchanged,
 * the existing child is kept. Subclasses pass the subject into the child through
 * OnSetSubjectOfDynamicallyCreatedControl and can hook the moments before and after the child is
 * chosen.
 */
using System;
using System.ComponentModel;

using Cognex.VisionPro;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Abstract base class for classes facilitating the selection of appropriate edit controls.
    /// </summary>
    public abstract class CogDynamicEditBase<ATTR_TYPE, ACTUAL_BASE_TYPE> : CogEditControlBaseV2
        where ATTR_TYPE : Attribute
        where ACTUAL_BASE_TYPE : System.Windows.Forms.Control
    {
        /// <summary>
        /// Chains to the two-argument constructor with the subject not in use and delegate queuing
        /// off.
        /// </summary>
        public CogDynamicEditBase()
            : this(false, false)
        {
        }

        /// <param name="subjectInUse">
        /// Specify the same value you would pass to CogEditControlBase's 
        /// subjectInUse parameter.
        /// </param>
        public CogDynamicEditBase(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            // The base always receives false for subjectInUse; the requested value is applied
            // through the SubjectInUse property once base construction has finished.
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// The currently hosted child editor; null while the subject is null or before any subject
        /// has been set.
        /// </summary>
        protected ACTUAL_BASE_TYPE _editControl;

        /// <summary>
        /// Runs before the wait cursor is shown and before any lookup or construction happens.
        /// </summary>
        protected virtual void OnEditControlChanging()
        {
        }

        /// <summary>
        /// Runs after _editControl holds its new value but before the subject has been handed to
        /// it, so the child may still be unconfigured.
        /// </summary>
        protected virtual void OnEditControlChanged()
        {
        }

        /// <summary>
        /// Sequence: the Changing hook, choose or build the child, the Changed hook, push the
        /// subject into the child, swap it into Controls, then the base notification. If the
        /// subject has no compatible editor, the exception thrown during construction leaves this
        /// method before the Changed hook and base.OnSubjectChanged run.
        /// </summary>
        protected override void OnSubjectChanged(EventArgs e)
        {
            OnEditControlChanging();
            using (new CogWaitCursor())
            {
                // Kept so the previous child can be removed and disposed after a replacement; when
                // the type is unchanged it is the same instance as _editControl and survives.
                System.Windows.Forms.Control oldEditControl = _editControl;
                ConstructEditControlAndUpdateField(GetSubject());
                OnEditControlChanged();
                if (_editControl != null)
                {
                    // The subject is pushed on every change, including when the existing child was
                    // reused.
                    OnSetSubjectOfDynamicallyCreatedControl(_editControl, GetSubject());
                }

                // A different child replaced the old one, or a null subject cleared the field: the
                // old child leaves Controls and is disposed. Otherwise the current child is added
                // only if it is not already present.
                if (oldEditControl != null && oldEditControl != _editControl)
                {
                    Controls.Remove(oldEditControl);
                    Controls.Add(_editControl);
                    oldEditControl.Dispose();
                }
                else if (!Controls.Contains(_editControl))
                    Controls.Add(_editControl);
            }
            // Called last so base handlers run with the new child already in place.
            base.OnSubjectChanged(e);
        }

        // The method that does the real work
        private void ConstructEditControlAndUpdateField(object value)
        {
            // A null type means no attribute on the value names a usable editor; this is also the
            // case for a null value.
            Type controlType = GetEditControlType(value);
            if (controlType != null)
            {
                // a suitable edit control type *with an editor attribute for value* exists
                if (_editControl == null || controlType != _editControl.GetType())
                {
                    // we don't have an edit control of the right type yet
                    ACTUAL_BASE_TYPE editControl = ConstructEditControl(value);
                    // With AutoSize on, this control is held at least as large as the editor's
                    // initial size; with GrowAndShrink it is also capped there. For example, a
                    // 300x200 editor pins this control to exactly 300x200.
                    if (this.AutoSize)
                    {
                        if (this.AutoSizeMode == System.Windows.Forms.AutoSizeMode.GrowAndShrink)
                            this.MaximumSize = editControl.Size;
                        this.MinimumSize = editControl.Size;
                    }
                    editControl.Dock = System.Windows.Forms.DockStyle.Fill;
                    _editControl = editControl;
                }
            }
            else
            {
                // the value references a type that doesn't have a corresponding edit control
                if (value != null && _editControl != null)
                {
                    // For a non-null value with no editor, the old child is removed and disposed
                    // before the exception is thrown. For a null value it is left alone here, and
                    // OnSubjectChanged removes and disposes it because it no longer matches the
                    // nulled field.
                    Controls.Remove(_editControl);
                    _editControl.Dispose();
                }
                _editControl = null;
                if (value != null)
                {
                    throw new NotSupportedException(String.Format("{0} does not have a compatible edit control.", value.GetType()));
                }
            }
        }

        /// <summary>
        /// Subclasses assign the subject to the freshly chosen or reused child; this is never
        /// called with a null control.
        /// </summary>
        protected abstract void OnSetSubjectOfDynamicallyCreatedControl(ACTUAL_BASE_TYPE ctl, object subject);

        // The two methods below provide *static* versions of the work the class overall does, should that be handy.

        private static Type GetEditControlType(object subject)
        {
            // Returns the first attribute whose editor base type is exactly Control and whose
            // editor type is a strict subclass of ACTUAL_BASE_TYPE. Both names are resolved with
            // Type.GetType, so a name that cannot be loaded yields null and that attribute is
            // skipped. For an ATTR_TYPE other than EditorAttribute, the first attribute examined
            // throws NotSupportedException.
            AttributeCollection attribs = TypeDescriptor.GetAttributes(subject);
            foreach (Attribute attrib in attribs)
            {
                {
                    ATTR_TYPE a = attrib as ATTR_TYPE;
                    System.Reflection.PropertyInfo baseTypePropertyInfo = null;
                    System.Reflection.PropertyInfo typePropertyInfo = null;
                    if (typeof(ATTR_TYPE) == typeof(EditorAttribute))
                    {
                        baseTypePropertyInfo = typeof(EditorAttribute).GetProperty("EditorBaseTypeName");
                        typePropertyInfo = typeof(EditorAttribute).GetProperty("EditorTypeName");
                    }
                    // else if etc. for other attr_types we need to support

                    if (baseTypePropertyInfo == null || typePropertyInfo == null)
                        throw new NotSupportedException();
                    
                    if (a != null)
                    {
                        Type baseType = Type.GetType((string)baseTypePropertyInfo.GetValue(a, null));
                        if (baseType == typeof(System.Windows.Forms.Control))
                        {
                            Type type = Type.GetType((string)typePropertyInfo.GetValue(a, null));
                            if (type != null && type.IsSubclassOf(typeof(ACTUAL_BASE_TYPE)))
                                return type;
                        }
                    }
                }
            }

            // Reached when there are no attributes or none matched.
            return null;
        }

        /// <summary>
        /// Repeats the lookup and calls the type's public parameterless constructor through
        /// Activator; it returns null when no editor type is found.
        /// </summary>
        private static ACTUAL_BASE_TYPE ConstructEditControl(object subject)
        {
            Type type = GetEditControlType(subject);
            if (type != null)
            {
                return (ACTUAL_BASE_TYPE)Activator.CreateInstance(type);
            }
            return null;
        }
    }
}
