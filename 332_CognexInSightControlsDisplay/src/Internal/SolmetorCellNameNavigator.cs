/*
 * Wraps a single drop-down list in a user control and pairs it with a
 * SolmetorCellNameNavigatorController, which receives this control as its
 * ISolmetorCellNameNavigatorView. The public Display and NameList properties are passed through to
 * the controller. The explicit interface members map the controller's view needs onto comboBox1.
 * Telerik's selection event is re-raised as a plain EventHandler, and ShowNameList refills the
 * items and then raises NameListChanged. The user control sets the combo box's width, and the
 * combo box sets the control's height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>A user control for the cell name navigator combo box.</summary> 
    internal class SolmetorCellNameNavigator : System.Windows.Forms.UserControl, ISolmetorCellNameNavigatorView
    {
        #region Constructors

        /// <summary>Constructor that instantiates a new SolmetorCellNameNavigator user control.</summary>
        public SolmetorCellNameNavigator()
        {
            // This call is required by the Windows.Forms.Design designer.
            InitializeComponent();
            // The controller is created after InitializeComponent, so comboBox1 already exists
            // when this view is handed over. Display and NameList read _controller, so they only
            // work once this line has run.
            _controller = new SolmetorCellNameNavigatorController(this);
            // Selection changes reach view subscribers only through this handler, which forwards
            // them to mSelectedIndexChanged.
            comboBox1.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
        }

        private void comboBox1_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // Telerik's position event is re-raised as a plain EventHandler for
            // ISolmetorCellNameNavigatorView subscribers.
            mSelectedIndexChanged(sender, EventArgs.Empty);                 // Used by the control to perform logic when a selection is made.
        }


        /// <summary>Clean up any resources being used.</summary> 
        /// <param name="disposing">false if called by the Finalize method; if true, dispose of all components.</param>
        protected override void Dispose(bool disposing)
        {
            // The controller is disposed only when disposing is true, not on the finalizer path.
            if (disposing && _controller != null)
            {
                _controller.Dispose();
            }

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Properties (public)

        /// <summary>
        /// Gets/sets the display control associated with this navigator.
        /// </summary>
        [DefaultValue(null)]
        [Description("Specifies the display control with which this navigator is associated.")]
        public SolmetorInSightDisplay Display
        {
            get { return _controller.Display; }
            set { _controller.Display = value; }
        }

        /// <summary>
        /// Gets/sets the width in pixels of the drop-down list of names.
        /// </summary>
        /// <remarks>
        /// The default value is 200.
        /// </remarks>
        [Description("Specifies the width in pixels of the drop-down list of names.")]
        [DefaultValue(DefaultDropDownWidth)]
        public int DropDownWidth
        {
            get { return comboBox1.DropDownListElement.DropDownWidth; }
            set { comboBox1.DropDownListElement.DropDownWidth = value; }
        }

        /// <summary>
        ///     Exposes the contents of the control's combo box as a list of strings.
        /// </summary>
        public string[] NameList
        {
            get { return _controller.NameList; }
        }
        #endregion

        #region Events (public)

        /// <summary>
        ///     Event raised by the controller when the contents of the NameList field
        ///     are changed.
        /// </summary>
        public event EventHandler NameListChanged;

        #endregion


        protected override void OnResize(EventArgs e)
        {
            // Height always follows the combo box.
            Height = comboBox1.Height;
            base.OnResize(e);
        }

        /// <summary>
        /// Width flows outward: the combo box always takes this control's width. Height flows the
        /// other way, from the combo box to this control, in OnResize and comboBox1_SizeChanged.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            comboBox1.Width = Width;
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// This handler picks up height changes that start in the combo box itself. OnResize only
        /// covers resizes of this control.
        /// </summary>
        private void comboBox1_SizeChanged(object sender, EventArgs e)
        {
            Height = comboBox1.Height;
        }

        /// <summary>
        /// Outside callers read and write the combo box text here without selecting it. The
        /// explicit ISolmetorCellNameNavigatorView.Text setter also calls SelectAllText, so only
        /// writes made through the interface highlight the text.
        /// </summary>
        public override string Text
        {
            get { return comboBox1.Text; }
            set { comboBox1.Text = value; }
        }

        /// <summary>
        /// Re-raises the edit so subscribers to this control's own TextChanged see combo box edits.
        /// Handlers attached through the interface event are instead added straight to comboBox1.
        /// </summary>
        private void comboBox1_TextChanged(object sender, EventArgs e)
        {
            this.OnTextChanged(e);
        }

        private readonly SolmetorCellNameNavigatorController _controller;

        /// <summary>
        /// This value is referenced only by the DefaultValue attribute on DropDownWidth.
        /// </summary>
        const int DefaultDropDownWidth = 200;

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.DropDownList comboBox1;

        #region ISolmetorCellNameNavigatorView member implementations

        /// <summary>
        /// The BackColor and Enabled interface members act on comboBox1, not on the user control.
        /// The controller therefore changes only the inner list when it uses them.
        /// </summary>
        Color ISolmetorCellNameNavigatorView.BackColor
        {
            get { return comboBox1.BackColor; }
            set { comboBox1.BackColor = value; }
        }

        bool ISolmetorCellNameNavigatorView.Enabled
        {
            get { return comboBox1.Enabled; }
            set { comboBox1.Enabled = value; }
        }

        string ISolmetorCellNameNavigatorView.Text
        {
            get { return comboBox1.Text; }
            set
            {
                comboBox1.Text = value;
                comboBox1.SelectAllText();
            }
        }
            
        event EventHandler ISolmetorCellNameNavigatorView.TextChanged
        { 
            add { comboBox1.TextChanged += value; }
            remove { comboBox1.TextChanged -= value; }
        }

        int ISolmetorCellNameNavigatorView.SelectedIndex
        {
            get { return comboBox1.SelectedIndex; }
            set
            {
                comboBox1.SelectedIndex = value;
                comboBox1.SelectAllText();
            }
        }

        /// <summary>
        /// The field starts with an empty delegate, so comboBox1_SelectedIndexChanged can invoke it
        /// without a null check even when no one has subscribed.
        /// </summary>
        event EventHandler mSelectedIndexChanged = delegate { };
        event EventHandler ISolmetorCellNameNavigatorView.SelectedIndexChanged
        {
            add { mSelectedIndexChanged += value; }
            remove { mSelectedIndexChanged -= value; }
        }

        /// <summary>
        /// The old items are cleared and the new ones added between BeginUpdate and EndUpdate.
        /// NameListChanged is raised only after the new names are in the list.
        /// </summary>
        void ISolmetorCellNameNavigatorView.ShowNameList(string[] nameList)
        {
            comboBox1.BeginUpdate();
            comboBox1.Items.SafeClear();
            comboBox1.Items.AddRange(nameList);
            comboBox1.EndUpdate();
            if (NameListChanged != null)
            {
                NameListChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Key handlers are attached directly to comboBox1, so they receive the combo box as the
        /// sender.
        /// </summary>
        event KeyEventHandler ISolmetorCellNameNavigatorView.KeyDown
        {
            add { comboBox1.KeyDown += value; }
            remove { comboBox1.KeyDown -= value; }
        }

        event KeyPressEventHandler ISolmetorCellNameNavigatorView.KeyPress
        {
            add { comboBox1.KeyPress += value; }
            remove { comboBox1.KeyPress -= value; }
        }

        #endregion

        /// <summary>
        /// The TextChanged and SizeChanged handlers are wired here. SelectedIndexChanged is wired
        /// in the constructor instead, so it is attached only after the controller exists.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorCellNameNavigator));
            this.comboBox1 = new Cognex.InSight.Controls.UI.DropDownList();
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.comboBox1.MaxDropDownItems = 16;
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.RootElement.AccessibleDescription = resources.GetString("comboBox1.RootElement.AccessibleDescription");
            this.comboBox1.RootElement.AccessibleName = resources.GetString("comboBox1.RootElement.AccessibleName");
            this.comboBox1.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 125, 20);
            this.comboBox1.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.comboBox1.RootElement.StretchVertically = true;
            this.comboBox1.SelectedTextValue = null;
            this.comboBox1.SuspendSelectionEvents = false;
            this.comboBox1.TabStop = false;
            this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
            this.comboBox1.SizeChanged += new System.EventHandler(this.comboBox1_SizeChanged);
            // 
            // SolmetorCellNameNavigator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox1);
            this.Name = "SolmetorCellNameNavigator";
            ((System.ComponentModel.ISupportInitialize)(this.comboBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
