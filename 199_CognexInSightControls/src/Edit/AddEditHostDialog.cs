/*
 * Shows the add/edit host control in a fixed-size dialog and passes Subject, HostTable, AddMode
 * and the icon option through to it. The control's validity events turn the OK button on or off.
 * Closing with an OK result calls the control's OnOK before the base closing logic runs. When an
 * InSight is assigned, the dialog watches its state and closes itself on disconnect. The host name
 * read at that point prefixes the title that AddMode builds, so InSight must be set before AddMode
 * for the name to appear.
 */
using System.Windows.Forms;

using Cognex.InSight.Controls.Edit.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Edit
{
	/// <summary>
	/// Summary description for AddEditHostDialog.
	/// </summary>
	public partial class AddEditHostDialog : Dialog
	{
		private bool mAddMode = false;
		private SolmetorInSight mInSight = null;
		private string mHostName = ""; // Used in the dialog window title.

		public AddEditHostDialog()
		{
			// This call is required by the Windows Forms designer.
			InitializeComponent();
			// Height is the control's table height (28 per row, e.g. 3 rows give 84, or 112 with
			// auto resolve) plus dialog padding, the control's vertical margin and the OK/Cancel
			// panel height; min and max are then pinned to that size.
			int dialogContentHeight = this.ctlAddEditHost.GetTableHeight();
			this.ctlAddEditHost.Height = dialogContentHeight;
			dialogContentHeight += this.Padding.Vertical;
			dialogContentHeight += this.ctlAddEditHost.Margin.Vertical;
			dialogContentHeight += this.pnlOkCancel.Height;
			this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, dialogContentHeight);
			this.MinimumSize = this.Size;
			this.MaximumSize = this.Size;

			this.ctlAddEditHost.DataValidChange += this.DataValidChangedEventSink;
		}

		private void DataValidChangedEventSink(object sender, ControlDataValidEventArgs e)
		{
			this.pnlOkCancel.OkayEnabled = e.ControlDataIsValid;
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// OnOK runs only for an OK result, and before base.OnClosing.
			if (this.DialogResult == DialogResult.OK)
			{
				this.ctlAddEditHost.OnOK();
			}

			base.OnClosing(e);
		}

		public SolmetorHostTableEntry Subject
		{
			set { this.ctlAddEditHost.Subject = value; }
			get { return this.ctlAddEditHost.Subject; }
		}

		public SolmetorHostTableCollection HostTable
		{
			set { this.ctlAddEditHost.HostTable = value; }
			get { return this.ctlAddEditHost.HostTable; }
		}

		public bool AddMode
		{
			set 
			{
				this.ctlAddEditHost.AddMode = value;
				this.mAddMode = value;

				// With mHostName "cam1" in add mode the title is "cam1 - " followed by the add
				// title; an empty name gives the bare title.
				string hostNamestring = (this.mHostName.Equals("")) ? "" : this.mHostName + " - ";
				this.Text = string.Format("{0}{1}",hostNamestring, 
					(this.mAddMode ? Resource.AddHostTitleString : Resource.EditHostTitleString));
			}
			get { return this.mAddMode; }
		}

		public SolmetorInSight InSight
		{
			set 
			{
				// Detach from the previous sensor so a replaced or cleared one can no longer close
				// this dialog.
				if (null != this.mInSight)
				{
					this.mInSight.StateChanged -= this.mInSight_StateChanged;
				}

				this.mInSight = value;
				if (null != this.mInSight)
				{
					this.mInSight.StateChanged += this.mInSight_StateChanged;
                    // If reading the host name throws, mHostName keeps its earlier value.
                    try
                    {
                        // use the HostName in the dialog title.
                        this.mHostName = this.mInSight.Sensor.HostName;
                    } 
                    catch (System.Exception)
                    {
                    }
				}

			}
			get { return this.mInSight; }
		}

		public string HelpKeyword
		{
			get
			{
				return this.mHelpKeyword;
			}
			set
			{
				this.mHelpKeyword = value;
			}
		}

		private string mHelpKeyword = Cognex.InSight.Controls.Resources.EditControls.AddEditHostDialogHelpTopic;

		/// <summary>
		/// Enables the user to select from a list of standard icons; or allows the caller to decide
		/// which icon to use for the network device.
		/// </summary>
		public bool AllowIconToBeSpecified
		{
			get { return this.ctlAddEditHost.AllowIconToBeSpecified; }
			set { this.ctlAddEditHost.AllowIconToBeSpecified = value; }
		}

		private void mInSight_StateChanged(object sender, Cognex.InSight.SolmetorStateChangedEventArgs e)
		{
			if (e.State == SolmetorInSightState.Disconnected)
			{
				this.Close();
			}
		}

		private void AddEditHostDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			SolmetorHelpProvider.ShowHelp(hlpevent, this.mHelpKeyword);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Going through the setter removes the StateChanged handler.
				this.InSight = null;
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
