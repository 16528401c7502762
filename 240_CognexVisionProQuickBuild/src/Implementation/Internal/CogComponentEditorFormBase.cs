using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// A form that hosts one edit control filling it (the quick build's acquisition FIFO form). The control is fixed at
    /// construction; an edit control of the tool library gets the form's subject-in-use and delegate queuing settings
    /// and, when a component is given, that component as its subject. The form's subject events are the control's.
    /// </summary>
    public class CogComponentEditorFormBase : Form
    {
        private readonly Control mEditControl;

        protected CogComponentEditorFormBase(object component, Control editControl, bool subjectInUse, bool enableDelegateQueuing)
        {
            if (editControl == null)
                throw new ArgumentNullException(nameof(editControl));
            mEditControl = editControl;
            SuspendLayout();
            mEditControl.Dock = DockStyle.Fill;
            Controls.Add(mEditControl);
            ResumeLayout(false);

            CogEditControlBaseV2 edit = mEditControl as CogEditControlBaseV2;
            if (edit != null)
            {
                edit.EnableDelegateQueuing = enableDelegateQueuing;
                edit.SubjectInUse = subjectInUse;
                if (component != null)
                    edit.SetSubjectAndInitialize(component);
                edit.SubjectChanging += (s, e) => OnSubjectChanging(e);
                edit.SubjectChanged += (s, e) => OnSubjectChanged(e);
            }
        }

        /// <summary>Raised before the hosted control's subject changes.</summary>
        public event EventHandler SubjectChanging;

        /// <summary>Raised after the hosted control's subject changed.</summary>
        public event EventHandler SubjectChanged;

        /// <summary>The hosted edit control.</summary>
        protected Control GetControl()
        {
            return mEditControl;
        }

        protected virtual void OnSubjectChanging(EventArgs e)
        {
            SubjectChanging?.Invoke(this, e);
        }

        protected virtual void OnSubjectChanged(EventArgs e)
        {
            SubjectChanged?.Invoke(this, e);
        }
    }
}
