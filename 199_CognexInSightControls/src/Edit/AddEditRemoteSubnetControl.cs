using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Edit.Internal;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.InSight.Controls.Edit
{
   /// <summary>
   /// Edit control to view and modify Remote Subnet Definition entries
   /// </summary>
   public partial class AddEditRemoteSubnetControl : UserControl, IAddEditRemoteSubnetView, IRequestResize
   {
      /// <summary>
      /// Created after the event handlers are wired, so a field change can only reach the
      /// controller once it exists.
      /// </summary>
      private readonly AddEditRemoteSubnetController mController;
      /// <summary>
      /// Null until BindTo runs; the IP address tag actions write into this entry.
      /// </summary>
      private SolmetorRemoteSubnetEntry boundEntry = null; // Contains reference to entry being edited so tags can be updated

      /// <summary>
      /// Constructs an instance of a AddEditRemoteSubnetControl
      /// </summary>
      public AddEditRemoteSubnetControl()
      {
         InitializeComponent();
         InitializeEventHandlers();
         // Created last; its constructor receives this view, so anything it reads during
         // construction comes from controls already built.
         mController = new AddEditRemoteSubnetController(this);
      }

      private void InitializeEventHandlers()
      {
         txtIpAddress.IPAddressFieldChanged += this.ipAddress_IPAddressFieldChanged;
         txtMask.IPAddressFieldChanged += this.ipAddress_IPAddressFieldChanged;
         txtCustomGateway.IPAddressFieldChanged += this.ipAddress_IPAddressFieldChanged;
         chkCustomGateway.CheckedChanged += this.chkCustomGateway_CheckedChanged;
      }

      /// <summary>
      /// Event triggered whenever there is a change in data validity within control.
      /// Used to notify parents to enable, disable accept buttons.
      /// </summary>
      public event ControlDataValidEventHandler DataValidChange;
      /// <summary>
      /// No-op when nothing is subscribed, so setting OKEnabled before a parent attaches changes
      /// nothing.
      /// </summary>
      protected virtual void OnDataValidChange(ControlDataValidEventArgs e)
      {
         if (DataValidChange != null)
            DataValidChange(this, e);
      }

      /// <summary>
      /// Forces an update to underlying validation.  Used on load to set initial state or when anything external changes
      /// that will trigger a change.
      /// </summary>
      internal void ForceValidation()
      {
         // The control never validates on its own until a field changes, so callers use this to
         // get an initial OK state.
         mController.OnPropertyChanged();
      }

      /// <summary>
      /// Loads the control with information from the entry and registers for any changes
      /// </summary>
      /// <param name="entry">The entry being edited</param>
      internal void BindTo(SolmetorRemoteSubnetEntry entry)
      {
         boundEntry = entry;

         // Some of the binding we can do automatically
         this.txtName.DataBindings.Add("Text", entry, "Name");
         // The entry's flag drives the check box, and the check box in turn drives whether the
         // gateway box is enabled.
         this.chkCustomGateway.DataBindings.Add("Checked", entry, "CustomGatewayEnabled");
         this.txtCustomGateway.DataBindings.Add("Enabled", this.chkCustomGateway, "Checked");

         // The IP addresses need to update the entry when they change so we provide a syncronization delegates
         this.txtIpAddress.IPAddress = entry.IPAddress;
         // The IP boxes are not data bound; each keeps in its Tag an action that copies its
         // current value into the entry when a field changes.
         this.txtIpAddress.Tag = (Action<SolmetorRemoteSubnetEntry>)(e => { e.IPAddress = this.txtIpAddress.IPAddress; });

         this.txtMask.IPAddress = entry.Mask;
         this.txtMask.Tag = (Action<SolmetorRemoteSubnetEntry>)(e => { e.Mask = this.txtMask.IPAddress; });

         this.txtCustomGateway.IPAddress = entry.CustomGateway;
         this.txtCustomGateway.Tag = (Action<SolmetorRemoteSubnetEntry>)(e => { e.CustomGateway = this.txtCustomGateway.IPAddress; });
      }

      private void chkCustomGateway_CheckedChanged(object sender, EventArgs e)
      {
         this.mController.OnPropertyChanged();
      }

      /// <summary>
      /// All three IP boxes share this handler; the Tag action decides which entry property is
      /// written.
      /// </summary>
      private void ipAddress_IPAddressFieldChanged(object sender, UI.IPAddressEditBox.IPAddressFieldChangedEventArgs e)
      {
         if (!(sender is UI.IPAddressEditBox))
            return;
         var ipBox = sender as UI.IPAddressEditBox;
         var action = ipBox.Tag as Action<SolmetorRemoteSubnetEntry>;
         // A box that has no Tag action, as before BindTo, still triggers revalidation but writes
         // nothing.
         if (action != null)
            action(this.boundEntry);
         // Revalidates after the entry is updated so the controller sees the new value.
         this.mController.OnPropertyChanged();
      }

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public IPAddress IPAddress
      {
         get { return this.txtIpAddress.IPAddress; }
      }

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public IPAddress Mask
      {
         get { return this.txtMask.IPAddress; }
      }

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public IPAddress CustomGateway
      {
         get { return this.txtCustomGateway.IPAddress; }
      }

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool UseCustomGateway
      {
         get { return this.chkCustomGateway.Checked; }
      }

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string IPError
      {
         set { this.errorProvider.SetError(this.txtIpAddress, value); }
      }

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string MaskError
      {
         set { this.errorProvider.SetError(this.txtMask, value);  }
      }

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public string CustomGatewayError
      {
         set { this.errorProvider.SetError(this.txtCustomGateway, value);  }
      }

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool OKEnabled
      {
         set
         {
            // Raises the event on every set, even if validity did not change.
            ControlDataValidEventArgs args = new ControlDataValidEventArgs(value);
            OnDataValidChange(args);
         }
      }

      /// <summary>
      /// Get method for the desired width when stretched to fit within dynamically sized dialog
      /// </summary>
      /// <returns>The ResizeRequest</returns>
      ResizeRequest IRequestResize.GetResizeRequest()
      {
         // Positive when the layout wants more room than it has, for example preferred width 320
         // and current width 280 give a width delta of 40.
         Size delta = this.tableLayoutPanel1.GetPreferredSize(Size.Empty) - this.tableLayoutPanel1.Size;
         return ResizeRequest.RequestWidthChange(delta, false);
      }
   }
}
