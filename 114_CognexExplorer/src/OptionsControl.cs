using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.Explorer
{
	/// <summary>
	/// Class used to create Options UI sections.
	/// </summary>
	public class OptionsControl : UserControl
	{
    /// <summary>
    /// Starts false and is only ever set to true, through RestartISE; nothing in this class clears
    /// it.
    /// </summary>
    private bool mRestartNeeded;
		/// <summary>
		/// Never assigned and so always null, so the Dispose check below never disposes it.
		/// </summary>
		private readonly Container components = null;

		/// <summary>
		/// Default constructor for OptionsControl class.
		/// </summary>
		public OptionsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Property representing the category of this options control.
		/// </summary>
		public virtual string Category
		{
		  // Subclasses are expected to override this; otherwise every page reports the same
		  // "Unknown" category.
		  get { return "Unknown"; }
		}

		/// <summary>
		/// Load options.
		/// </summary>
		public virtual void Init()
		{
		}

		/// <summary>
		/// Restore defaults.
		/// </summary>
		public virtual void RestoreDefaults()
		{
		}

		/// <summary>
		/// Validate any data in controls.
		/// </summary>
		/// <param name="e">CancelEventArgs. Cancel processing.</param>
		public virtual void BeforeApply(CancelEventArgs e)
		{
		}

		/// <summary>
		/// Apply user changes.
		/// </summary>
		public virtual void Apply()
		{
		}

		/// <summary>
		/// True if restart is required.
		/// </summary>
		public virtual bool RestartNeeded
		{
			// Virtual, so an override can ignore the flag that RestartISE sets.
			get { return mRestartNeeded; }
		}

		/// <summary>
		/// True if the data on this page is valid.
		/// </summary>
		public virtual bool IsValid
		{
			get { return true; }
		}

		/// <summary>
		/// Notifies listeners that options have changed.
		/// </summary>
		public event EventHandler OptionsChanged;

		/// <summary>
		/// Subscribers should call here so that OptionChanged can be forwarded.
		/// </summary>
		protected virtual void OnOptionsChanged()
		{
			// Tests for subscribers first because raising an event with no handlers would throw a
			// NullReferenceException.
			if (OptionsChanged != null)
				OptionsChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// sets restart required value.
		/// </summary>
		public void RestartISE()
		{ mRestartNeeded = true; }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The base dispose runs even when components is null, so the control's own resources are
      // always released.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      // 
      // OptionsControl
      // 
      this.Name = "OptionsControl";
      this.Size = new System.Drawing.Size(368, 320);
    }
    #endregion
	}
}
