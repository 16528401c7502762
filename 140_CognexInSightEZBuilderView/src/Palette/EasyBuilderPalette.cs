using Cognex.InSight.EZBuilderView.Controls;

namespace Cognex.InSight.EZBuilderView.Palette
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using EZBuilderView;
    using global::Cognex.Explorer;
    using global::Cognex.InSight.EZBuilderView.Controls;

    /// <summary>
    ///   The toolbox for EZBuilderView.
    /// </summary>
    public class EasyBuilderPalette : ToolWindowPanel
    {
        /// <summary>
        /// Initializes a new instance of the EasyBuilderPalette class.
        /// </summary>
        /// <param name="components">The components container.</param>
        public EasyBuilderPalette(IContainer components)
        {
            // Registers the panel with the container passed in so it is disposed along with it.
            // The container is a parameter and is never stored in the components field.
            components.Add(this);

            this.InitializeComponent();

            // create the tab control.
            this.tabControl = EasyBuilderControlFactory.Factory.CreateTabControl();
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.AddToParent(this);
        }

        #region Public properties

        /// <summary>
        /// Gets String defining the default caption for this panel.
        /// </summary>
        /// <value>The caption ID.</value>
        public override string CaptionTextID
        {
            get
            {
                // An identifier the host looks up as caption text, not a string shown as is.
                return "Palette";
            }
        }

        /// <summary>
        /// Gets the icon id.
        /// </summary>
        /// <value>The icon id.</value>
        public override int Icon
        {
            get
            {
                // An index into the host's icon set. The meaning of the value is defined outside
                // this class.
                return 497;                
            }
        }

        /// <summary>
        /// Gets an initial site for this panel. The user may position the panel elsewhere once the Insight Explorer is loaded.
        /// </summary>
        /// <value>The initial site.</value>
        public override DockingSite InitialSite
        {
            get
            {
                return DockingSite.NearLeft;
            }
        }

        /// <summary>
        /// Gets an initial size for this panel, in pixels.
        /// Not applicable to docked windows.
        /// </summary>
        /// <value>The initial size.</value>
        public override int InitialSize
        {
            get
            {
                // Used only when the panel floats. The host ignores it while the panel is docked.
                return 380;
            }
        }

        /// <summary>
        /// Gets a value indicating whether gets a value indicating whether a ToolWindow must be visible when the Insight Explorer is first shown.
        /// </summary>
        public override bool InitiallyVisible
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether we can close.
        /// </summary>
        /// <value><c>true</c> if closeable; otherwise, <c>false</c>.</value>
        public override bool Closeable
        {
            get
            {
                // False until SetCloseable is called.
                return this.mCloseable;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the selected tab.
        /// </summary>
        public string SelectedTab
        {
            get
            {
                return this.tabControl.SelectedTab;
            }
            set
            {
                // Tabs are addressed by their text, so a set value must match a tab's text
                // exactly.
                this.tabControl.SelectedTab = value;
            }
        }


        #endregion

        /// <summary>
        /// Determines whether the specified tab text is present.
        /// </summary>
        /// <param name="tabText">The tab text.</param>
        /// <returns><c>true</c> if the specified tab text is present; otherwise, <c>false</c>.</returns>
        public bool IsTabPresent(string tabText)
        {
            return this.tabControl.IsTabPresent(tabText);
        }

        /// <summary>
        /// Add the specified tab text.
        /// </summary>
        /// <param name="tabText">The tab text.</param>
        /// <param name="control">The control.</param>
        public void Add(string tabText, Control control)
        {
            // Tabs are keyed by text, so IsTabPresent, Remove and SelectedTab must all use the
            // same string.
            this.tabControl.AddTab(tabText, control);
        }

        /// <summary>
        /// Removes the specified tab text.
        /// </summary>
        /// <param name="tabText">The tab text.</param>
        public void Remove(string tabText)
        {
            this.tabControl.RemoveTab(tabText);
        }

        /// <summary>
        /// Sets a value indicating whether we can close.
        /// </summary>
        /// <value><c>true</c> if closeable; otherwise, <c>false</c>.</value>
        internal void SetCloseable(bool value)
        {
            this.mCloseable = value;
        }

        /// <summary>
        /// Releases all resources used by the <see cref="System.Windows.Forms.UserControl"/>.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The components field is never assigned in this class, so this branch only runs if it
            // is set elsewhere.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents using the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // EasyBuilderPalette
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EasyBuilderPalette";
            this.Size = new System.Drawing.Size(280, 373);

            this.ResumeLayout(false);
        }

        #region Member variables

        /// <summary>
        /// The tab control.
        /// </summary>
        private readonly EasyBuilderTabControl tabControl;

        /// <summary>
        /// The closeable flag.
        /// </summary>
        private bool mCloseable;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        #endregion
    }
}
