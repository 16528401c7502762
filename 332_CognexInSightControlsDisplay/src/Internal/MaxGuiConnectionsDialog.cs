/*
 * Implements the maximum GUI connections dialog as the controller's view: a track bar with minimum
 * and maximum labels, a caption and an OK/Cancel panel. Assigning InSight starts the controller,
 * which reads the current setting through the connected sensor's message handler and fills the
 * controls. Moving the slider sends its value back to the controller, and pressing OK writes the
 * chosen value to the sensor before the base OK handling runs.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Panel = System.Windows.Forms.Panel;
using Label = System.Windows.Forms.Label;
using TrackBar = System.Windows.Forms.TrackBar;
using TableLayoutPanel = System.Windows.Forms.TableLayoutPanel;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class MaxGuiConnectionsDialog : Cognex.InSight.Controls.UI.Dialog, IMaxGuiConnectionsView, IRequestResize
    {
        private readonly MaxGuiConnectionsController mController;
        private Cognex.InSight.SolmetorInSight mInSight;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        private System.Windows.Forms.Panel pnlSlider;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblGuiConnections;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TrackBar sliderGuiConnections;
        private System.Windows.Forms.Label lblMaxConnections;
        private System.Windows.Forms.Label lblMinConnections;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;

        public MaxGuiConnectionsDialog()
        {
            InitializeComponent();

            // The controller is created after InitializeComponent, because it reads and writes the
            // slider and labels through this view.
            mController = new MaxGuiConnectionsController(this);
        }

        /// <summary>
        /// Gets or sets the <see cref="Cognex.InSight.SolmetorInSight"/> instance to use.
        /// </summary>
        public SolmetorInSight InSight
        {
            get => mInSight;
            set
            {
                // The field is set before Init, because Init reads HasPermission and
                // SensorMaxGuiConnections, and both go through InSight.
                mInSight = value;
                mController.Init();
            }
        }

        public int MaxGuiConnections
        {
            get { return sliderGuiConnections.Value; }
            set
            {
                // The slider range is widened to fit the value, so a sensor value outside the
                // range still shows. For example, 8 raises Maximum from 5 to 8.
                if (sliderGuiConnections.Maximum < value)
                {
                    sliderGuiConnections.Maximum = value;
                }

                if (sliderGuiConnections.Minimum > value)
                {
                    sliderGuiConnections.Minimum = value;
                }

                sliderGuiConnections.Value = value;

                // One connection uses the singular caption, and any other count uses the plural.
                lblGuiConnections.Text = value == 1 ?
                    Strings.GuiConnection(value) : Strings.GuiConnections(value);
            }
        }

        public int MinConnections
        {
            get { return sliderGuiConnections.Minimum; }
            set
            {
                // The value is raised into the new range before Minimum changes, so the slider
                // never holds a value below its minimum.
                if (sliderGuiConnections.Value < value)
                {
                    sliderGuiConnections.Value = value;
                }

                sliderGuiConnections.Minimum = value;

                lblMinConnections.Text = value.ToString(CultureInfo.CurrentCulture);
            }
        }

        public int MaxConnections
        {
            get { return sliderGuiConnections.Maximum; }
            set
            {
                // The value is lowered into the new range before Maximum changes, for the same
                // reason as in MinConnections.
                if (sliderGuiConnections.Value > value)
                {
                    sliderGuiConnections.Value = value;
                }

                sliderGuiConnections.Maximum = value;

                lblMaxConnections.Text = value.ToString(CultureInfo.CurrentCulture);
            }
        }

        public bool MaxGuiConnectionsEnabled
        {
            get { return sliderGuiConnections.Enabled; }
            set
            {
                sliderGuiConnections.Enabled = value;
                lblMaxConnections.Enabled = value;
                lblMinConnections.Enabled = value;
                lblGuiConnections.Enabled = value;
            }
        }

        public bool OkEnabled
        {
            get { return pnlOkayCancel.OkayEnabled; }
            set { pnlOkayCancel.OkEnabled = value; }
        }

        public int SensorMaxGuiConnections
        {
            // Reads the setting from the sensor. Each access sends a fresh command and does not
            // use a cached value.
            get { return GetSystemConfigValue(Strings.NL("MaxGUIConnections")); }
            set { SetSystemConfigValue(Strings.NL("MaxGUIConnections"), value); }
        }

        public bool HasPermission => InSight.ConnectedUser.HasModifyPermission("IS.CFG");

        public ResizeRequest GetResizeRequest()
        {
            // Asks for a change equal to the gap between the layout's preferred and current size.
            // For example, a preferred width of 300 against 250 gives a difference of 50.
            return ResizeRequest.RequestWidthChange(tableLayoutPanel1.PreferredSize - tableLayoutPanel1.Size, false);
        }

        private int GetSystemConfigValue(string name)
        {
            string cmd = string.Format(Strings.NL("GetSystemConfig(\"{0}\")"), name);
            string response = InSight.GetInternalIsp().EvMessageHandler.SendEvCommandAndGetResponse(cmd);

            // An empty or null response throws ApplicationException, and a non-numeric response
            // makes int.Parse throw FormatException. Either one reaches UpdateControls, which
            // disables the controls.
            if (!string.IsNullOrEmpty(response))
            {
                return int.Parse(response);
            }

            throw new ApplicationException();
        }

        private void SetSystemConfigValue(string name, int value)
        {
            // The value is formatted with the invariant culture, so the command text does not
            // depend on the user's locale.
            string cmd = string.Format(
                Strings.NL("SetSystemConfig(\"{0}\", {1}, 1)"),
                name, value.ToString(CultureInfo.InvariantCulture));

            InSight.GetInternalIsp().EvMessageHandler.SendEvCommand(cmd);
        }

        private void sliderActiveCells_ValueChanged(object sender, EventArgs e)
        {
            // Every slider change is forwarded, including changes made by the view setters. The
            // controller drops those while it is updating the controls.
            mController.NumberOfGuiConnectionsChanged(sliderGuiConnections.Value);
        }

        /// <summary>
        /// called when the okay button is pressed
        /// </summary>
        /// <param name="e"></param>
        protected override void HandleOkayPressed(CancelEventArgs e)
        {
            // The value is written to the sensor before the base handler runs.
            mController.ApplyChanges();
            base.HandleOkayPressed(e);
        }

        protected override string GetDialogHelpTopic()
        {
            return Strings.NL("Dialogs/MultipleViewConnections.htm");
        }

        /// <summary>
        /// Cleans up resources used by this instance and, optionally, its
        /// constituent parts.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and wires the slider's ValueChanged handler. The designer range
        /// and value are replaced once the controller pushes its bounds.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaxGuiConnectionsDialog));
            pnlLayout = new TableLayoutPanel();
            pnlSlider = new Panel();
            tableLayoutPanel1 = new TableLayoutPanel();
            lblGuiConnections = new Label();
            tableLayoutPanel2 = new TableLayoutPanel();
            sliderGuiConnections = new TrackBar();
            lblMaxConnections = new Label();
            lblMinConnections = new Label();
            pnlOkayCancel = new OkayCancelPanel();
            pnlLayout.SuspendLayout();
            pnlSlider.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(sliderGuiConnections)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // pnlLayout
            // 
            resources.ApplyResources(pnlLayout, "pnlLayout");
            pnlLayout.Controls.Add(pnlSlider, 0, 0);
            pnlLayout.Controls.Add(pnlOkayCancel, 0, 1);
            pnlLayout.Name = "pnlLayout";
            // 
            // pnlSlider
            // 
            pnlSlider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            pnlSlider.Controls.Add(tableLayoutPanel1);
            resources.ApplyResources(pnlSlider, "pnlSlider");
            pnlSlider.Name = "pnlSlider";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(lblGuiConnections, 0, 0);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblGuiConnections
            // 
            resources.ApplyResources(lblGuiConnections, "lblGuiConnections");
            lblGuiConnections.Name = "lblGuiConnections";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(sliderGuiConnections, 1, 0);
            tableLayoutPanel2.Controls.Add(lblMaxConnections, 2, 0);
            tableLayoutPanel2.Controls.Add(lblMinConnections, 0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // sliderGuiConnections
            // 
            resources.ApplyResources(sliderGuiConnections, "sliderGuiConnections");
            sliderGuiConnections.LargeChange = 1;
            sliderGuiConnections.Maximum = 6;
            sliderGuiConnections.Minimum = 3;
            sliderGuiConnections.Name = "sliderGuiConnections";
            sliderGuiConnections.Value = 3;
            sliderGuiConnections.ValueChanged += sliderActiveCells_ValueChanged;
            // 
            // lblMaxConnections
            // 
            resources.ApplyResources(lblMaxConnections, "lblMaxConnections");
            lblMaxConnections.Name = "lblMaxConnections";
            // 
            // lblMinConnections
            // 
            resources.ApplyResources(lblMinConnections, "lblMinConnections");
            lblMinConnections.Name = "lblMinConnections";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(pnlOkayCancel, "pnlOkayCancel");
            pnlOkayCancel.Name = "pnlOkayCancel";
            pnlOkayCancel.OkayErrorProviderMessage = "";
            pnlOkayCancel.OkayWarningProviderMessage = "";
            pnlOkayCancel.OkErrorProviderMessage = "";
            // 
            // MaxGuiConnectionsDialog
            // 
            AutoResizeIfChildRequests = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlLayout);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MaxGuiConnectionsDialog";
            RootElement.ApplyShapeToControl = true;
            ShowIcon = false;
            pnlLayout.ResumeLayout(false);
            pnlLayout.PerformLayout();
            pnlSlider.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)(sliderGuiConnections)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);
        }
    }
}
