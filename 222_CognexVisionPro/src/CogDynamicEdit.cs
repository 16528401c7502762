using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// Hosts a dynamically created edit control for its subject.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(CogDynamicEdit), "Bitmaps.CogDynamicEdit.bmp")]
    public class CogDynamicEdit : CogDynamicEditBase<EditorAttribute, CogEditControlBaseV2>
    {
        /// <summary>
        /// This is the hosted editor's own electric delegate. ElectricRunMethod forwards to it, and
        /// it is null while no editor is hosted.
        /// </summary>
        private MethodInvoker mDefaultElectricDelegate;

        /// <summary>
        /// Initializes a new instance of the <see cref="CogDynamicEdit"/> class.
        /// </summary>
        public CogDynamicEdit() : this(false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CogDynamicEdit"/> class.
        /// </summary>
        /// <param name="subjectInUse">Initial value of SubjectInUse.</param>
        /// <param name="enableDelegateQueuing">Whether delegate queuing is enabled.</param>
        public CogDynamicEdit(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
        {
            // Electric requests on this control are routed to whichever editor is currently
            // hosted. That editor is swapped through mDefaultElectricDelegate.
            mPropertyProvider.ExecuteElectricDelegate = new MethodInvoker(ElectricRunMethod);
            SubjectInUse = subjectInUse;
        }

        /// <summary>
        /// Gets or sets the subject being edited.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Subject
        {
            get { return GetSubject(); }
            set { SetSubject(value); }
        }

        /// <summary>
        /// Assigns the subject to the dynamically created edit control.
        /// </summary>
        protected override void OnSetSubjectOfDynamicallyCreatedControl(CogEditControlBaseV2 ctl, object subject)
        {
            // A writable Subject property on the editor type takes precedence, so any logic in
            // that property's setter runs. SetSubject is only the fallback.
            PropertyInfo subjectProperty = GetSubjectPropertyInfo(ctl.GetType());
            if (subjectProperty != null && subjectProperty.CanWrite)
            {
                subjectProperty.SetValue(ctl, subject, null);
                return;
            }
            ctl.SetSubject(subject);
        }

        /// <summary>
        /// Called before the hosted edit control changes.
        /// </summary>
        protected override void OnEditControlChanging()
        {
            base.OnEditControlChanging();
            // The old editor is unregistered and its delegate dropped before the new one arrives.
            // Electric requests in between do nothing.
            if (_editControl != null)
            {
                UnregisterComponent(_editControl);
                mDefaultElectricDelegate = null;
            }
        }

        /// <summary>
        /// Called after the hosted edit control changed.
        /// </summary>
        protected override void OnEditControlChanged()
        {
            if (_editControl != null)
            {
                // Settings are copied to the new editor before it is registered. The cast throws
                // if the editor does not implement ICogMultithreadedComponent.
                mDefaultElectricDelegate = _editControl.mPropertyProvider.ExecuteElectricDelegate;
                _editControl.EnableDelegateQueuing = EnableDelegateQueuing;
                _editControl.SubjectInUse = SubjectInUse;
                RegisterComponent((ICogMultithreadedComponent)_editControl);
            }
            base.OnEditControlChanged();
        }

        private void ElectricRunMethod()
        {
            // The field is read once into a local, so a concurrent clear cannot cause a call
            // through null.
            MethodInvoker electricDelegate = mDefaultElectricDelegate;
            if (electricDelegate != null)
            {
                electricDelegate();
            }
        }
    }
}
