/*
 * Serves as the base for shape edit controls. It holds an image plus read-only and hide flags, and
 * each setter calls an empty virtual hook only when the value really changes, so subclasses can
 * react. A fit-in-image button calls OnFitToImage, may then run the electric delegate, and shows
 * any exception on the button through the error provider.
 */
using Cognex.VisionPro.Implementation;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro
{
    [ToolboxItem(false)]
    public class CogShapeEditControlBaseV2 : CogEditControlBaseV2
    {
        private bool mReadOnly;
        private bool mHideSelectedSpaceName;
        private bool mHideFitInImage;
        private ICogImage mImage;
        protected Button btnFitInImage;

        public CogShapeEditControlBaseV2()
            : this(false, false)
        { }

        /// <summary>
        /// Click and Leave are attached after InitializeComponent because btnFitInImage is created
        /// there.
        /// </summary>
        public CogShapeEditControlBaseV2(bool subjectInUse, bool enableDelegateQueuing)
            : base(false, enableDelegateQueuing)
        {
            InitializeComponent();

            btnFitInImage.Click += new EventHandler(btnFitInImage_Click);
            btnFitInImage.Leave += new EventHandler(btnFitInImage_Leave);
            SubjectInUse = subjectInUse;
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public ICogImage Image
        {
            get 
            {
                return mImage;
            }
            set 
            {
                // This is a reference comparison, so assigning the same image instance again does
                // not call OnImageChanged.
                if (mImage == value)
                    return;

                mImage = value;

                OnImageChanged();
            }
        }

        public bool ReadOnly
        {
            get 
            { return mReadOnly; }
            set 
            { 
                if (value == mReadOnly)
                    return;
                mReadOnly = value;
                OnReadOnlyChanged();
            }
        }

        public bool HideSelectedSpaceName 
        {
            get
            {
                return (mHideSelectedSpaceName); 
            }
            set 
            {
                if (value == mHideSelectedSpaceName)
                    return;
                mHideSelectedSpaceName = value;
                OnHideSelectedSpaceNameChanged();
            }
        }

        public bool HideFitInImage 
        {
            get 
            {
                return (mHideFitInImage); 
            }
            set 
            {
                if (value == mHideFitInImage)
                    return;
                mHideFitInImage = value;
                OnHideFitInImageChanged();
            }
        }

        /// <summary>
        /// The hooks are empty here, so a property change has no effect unless a subclass overrides
        /// the matching hook.
        /// </summary>
        protected virtual void OnImageChanged()
        { }

        protected virtual void OnReadOnlyChanged()
        { }

        protected virtual void OnHideSelectedSpaceNameChanged()
        { }

        protected virtual void OnHideFitInImageChanged()
        { }

        protected virtual void OnFitToImage()
        { }


        #region INIT

        private void btnFitInImage_Click(object sender, EventArgs e)
        {
            this.AssertSafe();
            // The error is cleared before the work runs, so a success removes a message left by an
            // earlier failure.
            mPropertyProvider.ErrorProvider.SetError(btnFitInImage, "");
            try
            {
                this.OnFitToImage();

                // The electric delegate runs only when all three hold: a provider exists, the
                // button is marked electric (InitializeComponent marks it), and the provider is
                // active.
                if (mPropertyProvider.ElectricProvider != null
                    && mPropertyProvider.ElectricProvider.GetElectric(btnFitInImage)
                    && mPropertyProvider.ElectricProvider.Active)
                {
                    mPropertyProvider.ExecuteElectricDelegate();
                }
            }
            catch (Exception exception)
            {
                // An exception from either OnFitToImage or the electric delegate is caught here
                // and shown on the button instead of propagating.
                mPropertyProvider.ErrorProvider.SetError(btnFitInImage, exception.Message);
                return;
            }
        }

        private void btnFitInImage_Leave(object sender, EventArgs e)
        {
            // Clears any fit error once focus leaves the button.
            mPropertyProvider.ErrorProvider.SetError(btnFitInImage, "");
        }

        private void InitializeComponent()
        {
            this.btnFitInImage = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnFitInImage
            // 
            this.mElectricProvider.SetElectric(btnFitInImage, true);
            this.btnFitInImage.Enabled = false;
            this.btnFitInImage.Location = new System.Drawing.Point(9, 0);
            this.btnFitInImage.Margin = new System.Windows.Forms.Padding(0);
            this.btnFitInImage.Name = "btnFitInImage";
            this.btnFitInImage.Size = new System.Drawing.Size(100, 21);
            this.btnFitInImage.Text = "~Fit In Image";
            this.btnFitInImage.UseVisualStyleBackColor = true;
            this.Controls.Add(this.btnFitInImage);
            this.Name = "CogShapeEditControlBaseV2";
            this.ResumeLayout(false);

        }

        #endregion



    }
}
