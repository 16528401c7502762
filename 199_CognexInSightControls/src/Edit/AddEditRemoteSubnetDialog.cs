using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;


namespace Cognex.InSight.Controls.Edit
{
   /// <summary>
   /// Add/Edit Remote Subnet Dialog
   /// </summary>
   public partial class AddEditRemoteSubnetDialog : Dialog
   {
      /// <summary>
      /// Construct a new instance of AddEditRemoteSubnetDialog
      /// </summary>
      public AddEditRemoteSubnetDialog()
      {
         InitializeComponent();
         // Lets the embedded control's resize request widen the dialog to fit its layout.
         this.AutoResizeIfChildRequests = true;
      }

      /// <summary>
      /// Binds the data entry fields to a SolmetorRemoteSubnetEntry object
      /// </summary>
      /// <param name="entry"></param>
      public void BindTo(SolmetorRemoteSubnetEntry entry)
      {
         this.ctrlAddEditSubnet.BindTo(entry);
      }

      private void AddEditRemoteSubnetDialog_Load(object sender, EventArgs e)
      {
         // Runs on Load so OK starts out reflecting the bound entry rather than the designer's
         // default of enabled.
         ctrlAddEditSubnet.ForceValidation();
      }

      /// <summary>
      /// The OK button follows the control's validity flag directly.
      /// </summary>
      private void ctrlAddEditSubnet_DataValidChange(object sender, ControlDataValidEventArgs e)
      {
         this.pnlOkayCancel.OkEnabled = e.ControlDataIsValid;
      }

      protected override string GetDialogHelpTopic()
      {
         return "Dialogs/ExplorerRemoteSubnetListDialog.htm";
      }
   }
}
