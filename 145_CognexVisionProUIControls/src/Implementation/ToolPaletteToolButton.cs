using System;
using MivaNix;
using ArgumentNullException = System.ArgumentNullException;
using Cognex.VisionProUI.Controls.Properties;

namespace Cognex.VisionProUI.Controls.Implementation
{
	/// <summary>
	/// A tool strip button that works with a ToolPalette instance.
	/// </summary>
	/// <remarks>Used for ToolPalette behavior which is specific to Vision Pro 6 and below.</remarks>
    public class ToolPaletteToolButton : ToolPaletteToolButtonBase
	{
		#region Private member variables

        protected readonly IChangedEvent MArgs;

        protected readonly IToolPaletteTool MTool;

		#endregion

		#region Constructors

        /// <summary>
        /// If you use this constructor, it is up to you to override the events that would normally be managed
        /// here about the Image and ToolTipText or use ResourceName and not have IToolPaletteTool implemented
        /// on the tool being passed in.
        /// </summary>
		protected ToolPaletteToolButton(
			IToolPaletteTool tool,
			IChangedEvent args) 
		{
			// Both arguments are required. The Changed subscription made here is removed in
			// Dispose.
			if (tool == null)
			{
				throw new ArgumentNullException("tool");
			}
			if (args == null)
			{
				throw new ArgumentNullException("args");
			}

            MTool = tool;
			MArgs = args;
			MArgs.Changed += mArgs_Changed;
		}

		#endregion

		#region Public methods and properties

		/// <summary>
        /// Gets the tool on this toolstrip button.
		/// </summary>
        public override IToolPaletteTool Tool
        {
            get { return MTool; }
        }

        #endregion

		#region Public event handlers

        //Relic from when we used to allow tools to pass events to tool strip buttons.
        virtual protected void mArgs_Changed(object sender, ChangedEventArgs e)
        {
 
        }

		#endregion

        #region Nonpublic methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Deactivates first so the tool ends up disabled before the handler is unhooked.
                if (IsActive)
                {
                    Deactivate();
                }
                MArgs.Changed -= mArgs_Changed;
            }

            base.Dispose(disposing);
        }

        protected override void OnActivate()
        {
            // Runs only on a real inactive-to-active transition, from Activate.
            MTool.Enabled = true;
        }

        protected override void OnDeactivate()
        {
            // Runs only on a real active-to-inactive transition, from Deactivate.
            MTool.Enabled = false;
        }
        #endregion

    
    }
}
