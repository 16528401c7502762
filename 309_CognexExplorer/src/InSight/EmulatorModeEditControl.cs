/*
 * Lets the user pick an emulator mode from a filterable drop-down and open a settings dialog,
 * keeping both in step with an OptionsEmulationController. The constructor fills the list with
 * EmulatorModeItem entries, and Initialize must then hand over the controller before any selection
 * change, since the selection handler writes straight to it. Controller property changes flow back
 * in: the mode updates the selection, the vision-controller flag shows or hides the settings
 * button, and validation errors set error icons and raise IsErrorFreeChanged. EmulatorModeItem
 * builds each mode's display text once, in its static constructor, from attributes on the enum
 * values and from digit groups in their names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.Explorer.InSight.Internal;
using Cognex.Extensions;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.ExplorerPlugin.Resources;
using UI = Cognex.InSight.Controls.UI;

namespace Cognex.Explorer.InSight
{
    internal class EmulatorModeEditControl : UserControl
    {
        #region Constants

        private const string AccessibleTextBoxId = "EmulatorFilterTextBox";

        private const string TextFieldName = nameof(EmulatorModeItem.Text);
        private const string ValueFieldName = nameof(EmulatorModeItem.Mode);

        #endregion Constants

        #region Instance Data

        private OptionsEmulationController mController;

        private IContainer components;
        private TableLayoutPanel tpnlEmulatorEditor;
        private UI.Button btnEmulatorSettings;
        private System.Windows.Forms.ErrorProvider mErrorProvider;
        private UI.FilterableDropDownList cboEmulatorMode;

        #endregion Instance Data

        #region Construction

        public EmulatorModeEditControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that its DataSource, DisplayMember, ValueMember
            // and DropDownWidth replace the empty designer values.
            InitializeDropDown();
        }

        #endregion Construction

        #region Public Interface

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmulatorMode SelectedEmulatorMode
        {
            // SelectedValue holds the boxed Mode of the chosen item. With no selection the cast
            // yields null and the getter returns default(EmulatorMode).
            get { return (cboEmulatorMode.SelectedValue as EmulatorMode?).GetValueOrDefault(); }
            set { cboEmulatorMode.SelectedValue = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsErrorFree { get; private set; }

        public event EventHandler IsErrorFreeChanged;

        /// <summary>
        /// Call once after construction, because a second call adds a second PropertyChanged
        /// subscription. No current controller values are read here, so the view catches up only
        /// when the controller next raises PropertyChanged.
        /// </summary>
        public void Initialize(OptionsEmulationController controller)
        {
            mController = controller;
            mController.PropertyChanged += mController_PropertyChanged;
        }

        private void UpdateIsErrorFree(bool isErrorFree)
        {
            IsErrorFree = isErrorFree;
            IsErrorFreeChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion Public Interface

        #region Initialization

        private void InitializeDropDown()
        {
            // Order comes from GetSortedEmulators, and each item's text is looked up in the table
            // EmulatorModeItem built in its static constructor.
            var items = OptionsEmulationController.GetSortedEmulators().Select(m => new EmulatorModeItem(m)).ToArray();

            cboEmulatorMode.FilterPrompt = UI.Resources.UIControls.DefaultFilterPrompt;
            cboEmulatorMode.FilterAccessibleName = AccessibleTextBoxId;
            cboEmulatorMode.FilterAccessibleDescription = AccessibleTextBoxId;

            cboEmulatorMode.DropDownWidth = 420;
            cboEmulatorMode.DefaultItemsCountInDropDown = 16;
            cboEmulatorMode.DataSource = items;
            cboEmulatorMode.DisplayMember = TextFieldName;
            cboEmulatorMode.ValueMember = ValueFieldName;

            // Attached last, after the data binding is set up, so changes raised while the list is
            // filled do not reach the handler, which needs mController.
            cboEmulatorMode.SelectedIndexChanged += cboEmulatorMode_SelectedIndexChanged;
        }

        #endregion Initialization

        #region View State

        private void mController_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(OptionsEmulationController.EmulatorMode):
                    // Detaching around the programmatic set keeps the new selection from being
                    // written back into the controller as if the user had chosen it.
                    cboEmulatorMode.SelectedIndexChanged -= cboEmulatorMode_SelectedIndexChanged;
                    SelectedEmulatorMode = mController.EmulatorMode;
                    cboEmulatorMode.SelectedIndexChanged += cboEmulatorMode_SelectedIndexChanged;
                    break;
                case nameof(OptionsEmulationController.IsVisionController):
                    btnEmulatorSettings.Visible = mController.IsVisionController;
                    break;
                case nameof(OptionsEmulationController.ValidationErrors):
                    // A context type missing from the dictionary maps to an empty string, which
                    // clears that control's error icon.
                    var validationErrors = mController.ValidationErrors;

                    string emulatorSettingsError;
                    if (!validationErrors.TryGetValue(OptionsEmulationErrorContextType.EmulatorSettings, out emulatorSettingsError))
                    {
                        emulatorSettingsError = string.Empty;
                    }

                    string emulatorModeError;
                    if (!validationErrors.TryGetValue(OptionsEmulationErrorContextType.EmulatorMode, out emulatorModeError))
                    {
                        emulatorModeError = string.Empty;
                    }

                    mErrorProvider.SetError(btnEmulatorSettings, emulatorSettingsError);
                    mErrorProvider.SetError(cboEmulatorMode, emulatorModeError);

                    // Any error counts, including errors under context types this control does not
                    // display.
                    var isErrorFree = (validationErrors.Count == 0);
                    UpdateIsErrorFree(isErrorFree);

                    break;
            }
        }

        #endregion View State

        #region Event Handlers

        private void cboEmulatorMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Pushes every user selection straight to the controller; mController is null until
            // Initialize is called.
            mController.EmulatorMode = SelectedEmulatorMode;
        }

        private void btnEmulatorSettings_Click(object sender, EventArgs e)
        {
            // Settings change only on OK. Cancel leaves the controller untouched, and the dialog
            // is disposed either way.
            using (var dlg = new OptionsEmulatorSettingsDialog(mController))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    mController.EmulatorSettings = dlg.EmulatorSettings;
                }
            }
        }

        #endregion Event Handlers

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer output: the DisplayMember, ValueMember and DropDownWidth set here are
        /// overwritten by InitializeDropDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmulatorModeEditControl));
            this.tpnlEmulatorEditor = new System.Windows.Forms.TableLayoutPanel();
            this.btnEmulatorSettings = new UI.Button();
            this.cboEmulatorMode = new UI.FilterableDropDownList();
            this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tpnlEmulatorEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEmulatorSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tpnlEmulatorEditor
            // 
            resources.ApplyResources(this.tpnlEmulatorEditor, "tpnlEmulatorEditor");
            this.tpnlEmulatorEditor.Controls.Add(this.btnEmulatorSettings, 1, 0);
            this.tpnlEmulatorEditor.Controls.Add(this.cboEmulatorMode, 0, 0);
            this.tpnlEmulatorEditor.Name = "tpnlEmulatorEditor";
            // 
            // btnEmulatorSettings
            // 
            resources.ApplyResources(this.btnEmulatorSettings, "btnEmulatorSettings");
            this.btnEmulatorSettings.Name = "btnEmulatorSettings";
            this.btnEmulatorSettings.RootElement.AccessibleDescription = resources.GetString("btnEmulatorSettings.RootElement.AccessibleDescription");
            this.btnEmulatorSettings.RootElement.AccessibleName = resources.GetString("btnEmulatorSettings.RootElement.AccessibleName");
            this.btnEmulatorSettings.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnEmulatorSettings.RootElement.Alignment")));
            this.btnEmulatorSettings.RootElement.AngleTransform = ((float)(resources.GetObject("btnEmulatorSettings.RootElement.AngleTransform")));
            this.btnEmulatorSettings.RootElement.FlipText = ((bool)(resources.GetObject("btnEmulatorSettings.RootElement.FlipText")));
            this.btnEmulatorSettings.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnEmulatorSettings.RootElement.Margin")));
            this.btnEmulatorSettings.RootElement.Text = resources.GetString("btnEmulatorSettings.RootElement.Text");
            this.btnEmulatorSettings.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnEmulatorSettings.RootElement.TextOrientation")));
            this.btnEmulatorSettings.Click += new System.EventHandler(this.btnEmulatorSettings_Click);
            // 
            // cboEmulatorMode
            // 
            resources.ApplyResources(this.cboEmulatorMode, "cboEmulatorMode");
            this.cboEmulatorMode.DefaultItemsCountInDropDown = 16;
            this.cboEmulatorMode.DisplayMember = "";
            this.cboEmulatorMode.DropDownWidth = 0;
            this.cboEmulatorMode.Name = "cboEmulatorMode";
            this.cboEmulatorMode.ValueMember = "";
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.ContainerControl = this;
            // 
            // EmulatorModeEditControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tpnlEmulatorEditor);
            this.Name = "EmulatorModeEditControl";
            this.tpnlEmulatorEditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnEmulatorSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }

    /// <summary>
    /// Pairs an EmulatorMode with its precomputed display text for the drop-down; equality and hash
    /// depend on Mode alone.
    /// </summary>
    public class EmulatorModeItem
    {
        #region Static Data

        private static readonly System.Text.RegularExpressions.Regex sDigitGroup = new System.Text.RegularExpressions.Regex(@"(\d+)");
        /// <summary>
        /// Captures a resolution of at least three digits on each side after an underscore, such as
        /// "_640x480", and is used to cut that part off Melvirix names.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex sResolution = new System.Text.RegularExpressions.Regex(@"_(\d{3,}x\d{3,})");

        /// <summary>
        /// Both tables are replaced by the static constructor, which fills them for every value of
        /// EmulatorMode.
        /// </summary>
        private static readonly Dictionary<EmulatorMode, EmulatorInfoAttribute> sModeInfoLookUp = new Dictionary<EmulatorMode, EmulatorInfoAttribute>();
        private static readonly Dictionary<EmulatorMode, string> sModeTextLookUp = new Dictionary<EmulatorMode, string>();

        #endregion Static Data

        #region Static Methods

        static EmulatorModeItem()
        {
            var modes = Enums<EmulatorMode>.Values;

            // The info table must be filled before the text table, because GetDisplayText reads
            // sModeInfoLookUp, and this assignment order is what guarantees that.
            sModeInfoLookUp = modes.ToDictionary(k => k, v => v.GetAttribute<EmulatorInfoAttribute>());
            sModeTextLookUp = modes.ToDictionary(k => k, v => GetDisplayText(v));
        }

        private static string GetDisplayText(EmulatorMode mode)
        {
            // Standard uses a resource string and skips the attributes entirely.
            if (mode == EmulatorMode.Standard) return InSightPlugin.StandardEmulator;

            var builder = new System.Text.StringBuilder();
            var rawValue = mode.ToString();

            var info = sModeInfoLookUp[mode];
            if (info != null)
            {
                var preAppend = mode.GetAttribute<EmulatorPrependDisplayAttribute>();
                var display = mode.GetAttribute<EmulatorDisplayAttribute>();
                var postAppend = mode.GetAttribute<EmulatorAppendDisplayAttribute>();

                // Collects all digit runs in the enum name, in order. A name such as "A2000_120C"
                // yields "2000" and "120", which the InSight2000 branch turns into "In-Sight
                // 2000-120".
                var digitGroups = sDigitGroup.Matches(rawValue).OfType<System.Text.RegularExpressions.Match>().Select(m => m.Value).ToArray();
                var descriptors = mode.GetAttribute<EmulatorDescriptorsAttribute>();

                if (preAppend != null)
                {
                    builder.Append(preAppend.Text);
                }

                // A display attribute replaces the type-based text, while the prefix, colour
                // suffix, appended text and descriptors still apply around it.
                if (display != null)
                {
                    builder.Append(display.Text);
                }
                else
                {
                    switch (info.Type)
                    {
                        case EmulatorType.Advantage:
                            builder.AppendFormat("Advantage {0}", digitGroups[0]);
                            break;
                        case EmulatorType.EZ:
                            builder.AppendFormat("In-Sight EZ{0}", digitGroups[0]);
                            break;
                        case EmulatorType.InSightAdvantage:
                            builder.Append("In-Sight Advantage Engine");
                            break;
                        case EmulatorType.InSight2000:
                            builder.AppendFormat("In-Sight {0}-{1}", digitGroups[0], digitGroups[1]);
                            break;
                        case EmulatorType.Micro:
                            builder.AppendFormat("In-Sight Micro {0}", digitGroups[0]);
                            break;
                        case EmulatorType.Melvirix:
                            // Regex.Split with a capture group keeps the captured text as extra
                            // elements, but only the part before the first resolution is used.
                            // Example: "X_Y_640x480" splits into "X_Y", "640x480" and "", and
                            // becomes "X-Y".
                            builder.Append(sResolution.Split(rawValue)[0].Replace('_', '-'));
                            break;
                        case EmulatorType.VisionController:
                            builder.AppendFormat("In-Sight {0} {1}", InSightPlugin.VisionController, digitGroups[0]);
                            break;
                        case EmulatorType.Yaskawa:
                            builder.AppendFormat("In-Sight MS{0}", digitGroups[0]);
                            break;
                        default:
                            builder.AppendFormat("In-Sight {0}", digitGroups[0]);
                            break;
                    }
                }

                if (info.Support == EmulatorColorSupport.Color)
                {
                    builder.AppendFormat(" {0}", InSightPlugin.Color);
                }

                if (postAppend != null)
                {
                    builder.Append(postAppend.Text);
                }

                if (descriptors != null)
                {
                    var builderDescriptors = new List<string>();
                    var value = descriptors.Value;

                    // Only the LLM flag contributes text, the LowLightMode resource. The
                    // parentheses are added only when at least one descriptor matched, so other
                    // flags alone add nothing.
                    if (value.HasFlag(EmulatorDescriptor.LLM))
                    {
                        builderDescriptors.Add(InSightPlugin.LowLightMode);
                    }

                    if (builderDescriptors.Count > 0)
                    {
                        builder.AppendFormat(" ({0})", string.Join(",", builderDescriptors));
                    }
                }
            }
            else
            {
                // Without info, the raw enum name is shown unchanged.
                builder.Append(rawValue);
            }

            return builder.ToString();
        }

        public static EmulatorType GetEmulatorType(EmulatorMode mode)
        {
            // Needs a non-null info entry for mode, since .Type is read directly from the table.
            return sModeInfoLookUp[mode].Type;
        }

        #endregion Static Methods

        #region Instance Data

        private readonly EmulatorMode mMode;
        private readonly string mText;

        #endregion Instance Data

        #region Construction

        public EmulatorModeItem(EmulatorMode mode)
        {
            mMode = mode;
            // The text is precomputed per mode, so construction is only a lookup.
            mText = sModeTextLookUp[mode];
        }

        #endregion Construction

        #region Public Interface

        /// <summary>
        /// Gets the emulator mode.
        /// </summary>
        public EmulatorMode Mode
        {
            get { return mMode; }
        }

        /// <summary>
        /// Gets the text representation of the emulator mode.
        /// </summary>
        public string Text
        {
            get { return mText; }
        }

        #endregion Public Interface

        #region Overrides

        public override string ToString()
        {
            return mText;
        }

        /// <summary>
        /// Two items for the same mode are equal whatever their text, and GetHashCode agrees by
        /// hashing the mode.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as EmulatorModeItem;
            if (other == null) return false;

            return (other.mMode == mMode);
        }

        public override int GetHashCode()
        {
            return mMode.GetHashCode();
        }

        #endregion Overrides
    }
}
