/*
 * Base user control that binds a UserDataCacheBypassViewModel to a checkbox supplied by a derived
 * class. Reassigning UserBypass clears the old binder before binding the new model, so only one
 * model drives the checkbox at a time.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.Controls.DataBinding;
using Cognex.Controls.ViewModel;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class UserDataCacheBypassControl : UserControl
    {
        private ObjectBinder<UserDataCacheBypassViewModel> mUserBypassBinder;
        private UserDataCacheBypassViewModel mUserBypass;
        private System.ComponentModel.IContainer components;

        public UserDataCacheBypassControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns null here; each derived control shown overrides it with its own designer
        /// checkbox, which the UserBypass setter binds to.
        /// </summary>
        protected virtual Cognex.InSight.Controls.UI.CheckBox EnableUserDataBypassCheckBox
        {
            get { return null; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserDataCacheBypassViewModel UserBypass
        {
            get { return mUserBypass; }
            set
            {
                if (mUserBypassBinder != null)
                {
                    mUserBypassBinder.ClearBindings();
                    mUserBypassBinder = null;
                }

                mUserBypass = value;

                if (mUserBypass != null)
                {
                    mUserBypassBinder = ObjectBinder.Create(mUserBypass);
                    // Checked writes back on every property change, so each click lands in the
                    // view model at once; the box is enabled only while the model reports bypass
                    // as supported.
                    mUserBypassBinder.For(EnableUserDataBypassCheckBox)
                        .BindChecked(v => v.EnableUserDataBypass, BoolBindingMode.Regular, DataSourceUpdateMode.OnPropertyChanged)
                        .BindEnabled(v => v.EnableUserDataBypassSupported, BoolBindingMode.Regular);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
