using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// A base control that serves as a base for composable
	/// controls that support edit of functionality associated
	/// with IShape interface.
	/// </summary>
	[
	ToolboxItem(false)
	]
	public class ShapeEditControlBase : EditControlBase
	{
		#region header vars
		protected Button BtnFitInImage;
		#endregion
		#region member vars
		private bool _mHideFitInImage;
		private bool _mHideSelectedSpaceName;
		private MivaNix.IImage _mImage;
		private bool _mReadOnly;
		#endregion
		#region constructors
		/// <summary>
		/// Creates an instance of the ShapeEditControlBase control.
		/// </summary>
		public ShapeEditControlBase()
			: this(false, false)
		{
		}
		/// <summary>
		/// Creates an instance of the ShapeEditControlBase control.
		/// </summary>
		/// <param name="subjectInUse">
		/// A value indicating whether or not the control's subject is currently in use and
		/// accesses to the control should be restricted to safe access at this point.
		/// </param>
		/// <param name="enableDelegateQueuing">
		/// A value indicating whether or not the safe access delegate queue is worked when
		/// the control's subject is being modified.
		/// </param>
		/// <param name="isUiObjectEditor">
		/// A value indicating whether this is an Editor for a UI Object.  Defaults to false.
		/// </param>
		public ShapeEditControlBase(bool subjectInUse, bool enableDelegateQueuing, bool isUiObjectEditor = false)
			: base(false, enableDelegateQueuing, isUiObjectEditor)
		{
			// The controls are created before the events are hooked and before SubjectInUse is
			// set. The SubjectInUse setter triggers the base's change handling.
			InitializeComponent();
			BtnFitInImage.Click += new System.EventHandler(btnFitInImage_Click);
			BtnFitInImage.Leave += new System.EventHandler(btnFitInImage_Leave);
			// The base receives false for subjectInUse. The real value is applied here, after the
			// button exists.
			SubjectInUse = subjectInUse;
		}
		#endregion

		#region new/shadow routines
		/// <summary>
		/// Gets or sets the HideFitInImage value, a value that
		/// specifies whether the FitInImage button is visible.
		/// </summary>
		public bool HideFitInImage
		{
			get { return _mHideFitInImage; }
			set
			{
				// Setting an unchanged value returns early, so the derived change hook runs only
				// on a real change.
				if (value == _mHideFitInImage)
				{
					return;
				}

				_mHideFitInImage = value;
				OnHideFitInImageChanged();
			}
		}
		/// <summary>
		/// Gets or sets the HideSelectedSpaceName value, a value that
		/// specifies whether the SelectedSpaceName should
		/// be hidden.
		/// </summary>
		public bool HideSelectedSpaceName
		{
			get { return _mHideSelectedSpaceName; }
			set
			{
				if (value == _mHideSelectedSpaceName)
				{
					return;
				}

				_mHideSelectedSpaceName = value;
				OnHideSelectedSpaceNameChanged();
			}
		}
		/// <summary>
		/// Gets or sets the <see cref="IImage"/> used to populate the data shown in the edit control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public MivaNix.IImage Image
		{
			set
			{
				// A same-reference assignment does not call OnImageChanged, so derived controls
				// are not rebuilt needlessly.
				if (Cognex.VisionProUI.Implementation.Internal.StaticUtilities.IsSameReference(_mImage, value))
					return;

				_mImage = value;
				OnImageChanged();
			}

			get { return _mImage; }
		}
		/// <summary>
		/// Gets or sets the ReadOnly value, a value that
		/// specifies whether the edit control allow editing fo the
		/// control's subject.
		/// </summary>
		public bool ReadOnly
		{
			get { return _mReadOnly; }
			set
			{
				if (value == _mReadOnly)
				{
					return;
				}

				_mReadOnly = value;
				OnReadOnlyChanged();
			}
		}

		#endregion
		#region other routines
		/// <summary>
		/// For derived classes this can be used for fitting themselves into the image.
		/// The base control does not support it.
		/// </summary>
		protected virtual void OnFitToImage()
		{
			// Derived controls that show the Fit In Image button must override this. Otherwise a
			// click reports this exception as an error on the button.
			throw (new System.NotSupportedException());
		}
		/// <summary>
		/// For derived classes this can be used for adjusting to a new value for the associated
		/// property value.
		/// </summary>
		protected virtual void OnHideFitInImageChanged()
		{
		}
		/// <summary>
		/// For derived classes this can be used for adjusting to a new value for the associated
		/// property value.
		/// </summary>
		protected virtual void OnHideSelectedSpaceNameChanged()
		{
		}
		/// <summary>
		/// For derived classes this can be used for adjusting to a new value for the associated
		/// property value.
		/// </summary>
		protected virtual void OnImageChanged()
		{
		}
		/// <summary>
		/// For derived classes this can be used for adjusting to a new value for the associated
		/// property value.
		/// </summary>
		protected virtual void OnReadOnlyChanged()
		{
		}
		#endregion
		#region event handlers
		/// <summary>
		/// Responds to the button Click event by fitting the shape into the image and,
		/// if the button is electric, executing the electric delegate.  Errors are shown
		/// on the button.
		/// </summary>
		/// <param name="sender">
		/// the event sender.
		/// </param>
		/// <param name="e">
		/// the event data.
		/// </param>
		private void btnFitInImage_Click(object sender, System.EventArgs e)
		{
			AssertSafe();
			// Any earlier error on the button is cleared first, so a successful fit leaves no
			// stale message.
			mPropertyProvider.ErrorProvider.SetError(BtnFitInImage, "");
			try
			{
				OnFitToImage();
				// The electric delegate runs only after a successful fit, and only when the
				// provider exists, the button is marked electric and the provider is active.
				if (mPropertyProvider.ElectricProvider != null && mPropertyProvider.ElectricProvider.GetElectric(BtnFitInImage) && mPropertyProvider.ElectricProvider.Active)
					mPropertyProvider.ExecuteElectricDelegate();
			}
			catch (Exception MyException)
			{
				// The failure is shown through the error provider on the button rather than being
				// rethrown from the click handler.
				mPropertyProvider.ErrorProvider.SetError(BtnFitInImage, MyException.Message);
			}
		}
		/// <summary>
		/// Handles the leave event for the fit in image button by clearing any
		/// error state
		/// </summary>
		/// <param name="sender">
		/// The event sender.
		/// </param>
		/// <param name="e">
		/// The event data.
		/// </param>
		private void btnFitInImage_Leave(object sender, System.EventArgs e)
		{
			// An error shown after a failed fit lasts only until focus leaves the button.
			mPropertyProvider.ErrorProvider.SetError(BtnFitInImage, "");
		}
		#endregion
		#region Component Designer generated code
		//Required by the Windows Form Designer
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.BtnFitInImage = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// BtnFitInImage
			// 
			MElectricProvider.SetElectric(BtnFitInImage, true);
			this.BtnFitInImage.Enabled = false;
			this.BtnFitInImage.Location = new System.Drawing.Point(9, 0);
			this.BtnFitInImage.Margin = new System.Windows.Forms.Padding(0);
			this.BtnFitInImage.Name = "BtnFitInImage";
			this.BtnFitInImage.Size = new System.Drawing.Size(100, 21);
			this.BtnFitInImage.Text = "~Fit In Image";
			this.BtnFitInImage.UseVisualStyleBackColor = true;
			// 
			// ShapeEditControlBase
			// 
			this.Controls.Add(this.BtnFitInImage);
			this.Name = "ShapeEditControlBase";

			this.ResumeLayout(false);
		}
		#endregion
	}
}
