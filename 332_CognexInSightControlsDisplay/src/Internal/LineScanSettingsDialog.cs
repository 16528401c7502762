/*
 * Serves as the view half of a line-scan settings screen. Initialize gets a controller from a
 * factory, and that controller drives the dialog through the ILineScanView members: it fills the
 * drop-downs, switches visibility and enablement, and pushes diagnostic counters. User actions go
 * back to the controller: height and encoder-type changes, Reset, and closing with OK. Enablement
 * comes from shared flags, namely the view-side enabled flags, the AllowOK flag and the IS.CFG
 * permission, which UpdateImageHeightControls and UpdateOKButton combine. After the form closes,
 * the controller is detached and the reference dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Framework;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.Internal.Extensions;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.Controls.Display.Internal
{
	internal partial class LineScanSettingsDialog : Dialog, ILineScanView, IFenvavelPermissionBased, IHaveLayoutConstraints
	{
		private BaseLineScanSettingsController _controller;
		private readonly Color _defaultBackColor;

		public LineScanSettingsDialog()
		{
			InitializeComponent();

			// Both handlers check _controller for null, so selection changes raised before
			// Initialize are ignored.
			cboMaxImageHeight.SelectedIndexChanged += cboMaxImageHeight_SelectedIndexChanged;
			cbEncoderType.SelectedIndexChanged += cbEncoderType_SelectedIndexChanged;

			//controls have to be manually right-aligned (other errors are simple)
			errorProvider1.SetIconAlignment(chkLowLightMode, ErrorIconAlignment.MiddleRight);
			errorProvider1.SetIconPadding(chkLowLightMode, 3);

			// Captured once so UpdateDiagnostics can turn a red counter back to its designer
			// colour; both highlighted counters share this one value.
			_defaultBackColor = tbOverlapCount.BackColor;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
				// The controller is disposed here only if OnFormClosed has not already detached it
				// and set the field to null.
				if (_controller != null)
				{
					_controller.Dispose();
					_controller = null;
				}
			}
			base.Dispose(disposing);
		}

		public void Initialize(SolmetorInSight insight, ISolmetorDeviceEnumerator deviceEnumerator, ISolmetorDevice currentDevice)
		{
			// Initialize must run before the dialog is used, because InSight, OnFormClosing and
			// the forwarding handlers all rely on _controller being set.
			_controller = LineScanSettingsControllerFactory.Create(this, insight);
			_controller.SensorRestartRequired += _controller_SensorRestartRequired;
			this.SetDialogTitle(insight);
			this.UpdatePermissionsFromInSight(insight);
		}

		private void _controller_SensorRestartRequired()
		{
			// Re-raises the controller's event for this dialog's own subscribers; with none
			// attached, the null-conditional call does nothing.
			SensorRestartRequired?.Invoke();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

			// Settings are applied only on an OK close; Cancel or any other result skips OnOk.
			if (DialogResult == DialogResult.OK)
			{
				_controller.OnOk();
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);

			if (_controller != null)
			{
				_controller.HandleClosed();
				// Unsubscribing means a later SensorRestartRequired from the controller no longer
				// reaches this dialog's subscribers.
				_controller.SensorRestartRequired -= _controller_SensorRestartRequired;
				_controller.InSight = null;
			}

			_controller = null;
		}

		public SolmetorInSight InSight
		{
			get
			{
				return _controller.InSight;
			}
		}

		public event Action SensorRestartRequired;

		private static T GetSelectedValue<T>(DropDownList dropDown)
		{
			// A null drop-down yields default(T), which for the enum types is their zero value.
			return dropDown != null ? dropDown.GetSelectedValue<T>() : default(T);
		}

		void ILineScanView.UpdateDiagnostics(long encoderCount, int lineCount, int lineOverlapCount, bool lineOverlapIncreasing, int bufferOverrunCount, bool bufferOverrunIncreasing, string stepsPerSecond, string framesPerSecond)
		{
			tbEncoderCount.Text = encoderCount.ToString();
			tbLineCount.Text = lineCount.ToString();
			tbOverlapCount.Text = lineOverlapCount.ToString();
			tbOverrunCount.Text = bufferOverrunCount.ToString();
			tbSps.Text = stepsPerSecond;
			tbFps.Text = framesPerSecond;

			// Red marks a counter the controller reports as still rising; otherwise the colour
			// reverts to the one captured in the constructor.
			tbOverlapCount.BackColor = lineOverlapIncreasing ? Color.Red : _defaultBackColor;
			tbOverrunCount.BackColor = bufferOverrunIncreasing ? Color.Red : _defaultBackColor;
		}

		void ILineScanView.SetMaxImageHeights(IEnumerable<int> heights)
		{
			cboMaxImageHeight.Items.SafeClear();
			cboMaxImageHeight.Items.AddRange(heights);
		}

		int ILineScanView.MaxImageHeight
		{
			get
			{
				return (int) cboMaxImageHeight.SelectedValue;
			}
			set
			{
				// Picks the item equal to the requested height, else the first item; for example,
				// 2048 with items 1024 and 4096 selects 1024.
				cboMaxImageHeight.SelectedItem = GetBestMatch(value);
			}
		}

		bool ILineScanView.EncoderSupported
		{
			get
			{
				return gbEncoder.Visible;
			}
			set
			{
				// The group and the encoder-related diagnostic rows follow this flag together; the
				// overrun and FPS rows stay visible either way.
				gbEncoder.Visible = value;
				lblEncoderCount.Visible = value;
				tbEncoderCount.Visible = value;
				lblLineCount.Visible = value;
				tbLineCount.Visible = value;
				lblLineOverlapCount.Visible = value;
				tbOverlapCount.Visible = value;
				lblSps.Visible = value;
				tbSps.Visible = value;
			}
		}
		void ILineScanView.SetEncoderTypes(IEnumerable<SolmetorLineScanEncoderTypeDisplayItem> types)
		{
			cbEncoderType.Items.SafeClear();
			cbEncoderType.Items.AddRange(types.CreateRadListDataItems());
		}

		SolmetorLineScanEncoderType ILineScanView.EncoderType
		{
			get
			{
				return GetSelectedValue<SolmetorLineScanEncoderType>(cbEncoderType);
			}
			set
			{
				cbEncoderType.SelectedValue = value;
			}
		}

		void ILineScanView.SetEncoderDirections(IEnumerable<SolmetorLineScanEncoderDirectionDisplayItem> directions)
		{
			cbEncoderDirection.Items.SafeClear();
			cbEncoderDirection.Items.AddRange(directions.CreateRadListDataItems());
		}

		SolmetorLineScanEncoderDirection ILineScanView.EncoderDirection
		{
			get
			{
				return GetSelectedValue<SolmetorLineScanEncoderDirection>(cbEncoderDirection);
			}
			set
			{
				cbEncoderDirection.SelectedValue = value;
			}
		}

		bool ILineScanView.MaxImageHeightEnabled
		{
			get
			{
				return _isMaxHeightEnabled;
			}
			set
			{
				// Stored rather than applied directly, because the height drop-down and the
				// low-light check box also depend on the permission flag.
				_isMaxHeightEnabled = value;
				UpdateImageHeightControls();
			}
		}

		bool ILineScanView.EncoderTypeEnabled
		{
			get
			{
				return cbEncoderType.Enabled;
			}
			set
			{
				cbEncoderType.Enabled = value;
			}
		}

		bool ILineScanView.EncoderDirectionEnabled
		{
			get
			{
				return cbEncoderDirection.Enabled;
			}
			set
			{
				cbEncoderDirection.Enabled = value;
			}
		}

		bool ILineScanView.CanEditEncoderSettings
		{
			get
			{
				return true;
			}
		}

		bool ILineScanView.ShowWaitCursor
		{
			set
			{
				Cursor = value ? Cursors.WaitCursor : Cursors.Default;
			}
		}

		bool ILineScanView.IsLowLightModeSupported
		{
			get
			{
				return chkLowLightMode.Visible;
			}
			set
			{
				chkLowLightMode.Visible = value;
			}
		}

		bool ILineScanView.IsLowLightModeEnabled
		{
			get
			{
				return _isLowLightEnabled;
			}
			set
			{
				// Only affects the check box, and only together with the max-height and permission
				// flags.
				_isLowLightEnabled = value;
				UpdateImageHeightControls();
			}
		}

		bool ILineScanView.IsLowLightMode
		{
			get
			{
				return chkLowLightMode.Checked;
			}
			set
			{
				chkLowLightMode.Checked = value;
			}
		}

		string ILineScanView.LowLightModeError
		{
			get
			{
				return errorProvider1.GetError(chkLowLightMode);
			}
			set
			{
				errorProvider1.SetError(chkLowLightMode, value);
			}
		}

		bool ILineScanView.AllowOK
		{
			set
			{
				// Kept separately so the OK button reflects both this flag and the configuration
				// permission.
				_allowOK = value;

				UpdateOKButton();
			}
		}

		private RadListDataItem GetBestMatch(int value)
		{
			var items = cboMaxImageHeight.Items;

			//look for an exact match; otherwise fall back to the first item

			for (int i = 0; i < items.Count; i++)
			{
				RadListDataItem item = items[i];
				// The int is boxed and compared with Equals, so an item matches only when its
				// Value is an int holding the same number.
				if (value.Equals(item.Value))
					return item;
			}

			return items.First;
		}

		private void UpdateImageHeightControls()
		{
			// Low-light needs all three conditions; for example, with permission but max height
			// disabled, both controls end up disabled.
			cboMaxImageHeight.Enabled = _isMaxHeightEnabled && _hasConfigPermission;
			chkLowLightMode.Enabled = _isMaxHeightEnabled && _isLowLightEnabled && _hasConfigPermission;
		}

		private void UpdateOKButton()
		{
			// OK is enabled only when the user may modify configuration and the controller allows
			// it.
			pnlOkCancel.OkEnabled = _hasConfigPermission && _allowOK;
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			if (_controller != null)
				_controller.OnReset();
		}

		private void cboMaxImageHeight_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_controller != null)
				_controller.OnMaxImageHeightChanged();
		}

		private void cbEncoderType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_controller != null)
				_controller.OnEncoderTypeChanged();
		}

		public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
		{
			// Only the InSight user's IS.CFG modify right is checked. The encoder group is
			// disabled outright, while the height, low-light and OK controls are recomputed
			// together with their other flags.
			_hasConfigPermission = inSightUser.HasModifyPermission("IS.CFG");
			gbEncoder.Enabled = _hasConfigPermission;
			UpdateImageHeightControls();
			UpdateOKButton();
		}

		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			return new LayoutConstraints
			{
				ButtonsShouldAutosize = true
			};
		}

	}
}
