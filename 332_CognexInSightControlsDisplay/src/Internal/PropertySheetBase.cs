using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Cognex.Common;
using Cognex.InSight;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class PropertySheetBase : Cognex.InSight.Controls.UI.Dialog
    {
        private SolmetorInSightDisplay mDisplay;

		private Container components = null;

        /// <summary>
        /// The sheet's menu shortcuts; a sheet merges its child controls' shortcut managers into it
        /// (the colour training dialogs), and key presses are offered to it first.
        /// </summary>
        protected MenuShortcutManager menuShortcutManager1 = new MenuShortcutManager();

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return menuShortcutManager1.ProcessShortcut(keyData) || base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Creates a new PropertySheetBase object.
        /// </summary>
		public PropertySheetBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set the dialog's state preservation behavior
			//
			this.StateBehavior = DialogStateBehavior.InternalElements | DialogStateBehavior.IgnoreApplicationSettings;
		}

        /// <summary>
        /// An expression that should be loaded into a new property sheet.
        /// </summary>
        internal static string InitialExpression
        {
            get { return sInitialExpression; }
            set { sInitialExpression = value; }
        }

        /// <summary>
        /// Gets or sets the InSight associated with this PropertySheet.
        /// </summary>
        protected virtual SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                // Setting the same instance again is a no-op, which keeps the ResultsChanged
                // handler from being attached twice.
                if (mInSight != value)
                {
                    if (mInSight != null)
                        mInSight.ResultsChanged -= new EventHandler(InSight_ResultsChanged);

                    mInSight = value;
                    // The image is cleared when the InSight changes so that sequence numbers from
                    // one InSight are never compared with another's.
                    mCurrentImage = null;

                    if (mInSight != null)
                    {
                        mInSight.ResultsChanged += new EventHandler(InSight_ResultsChanged);
                        // The image present at attach time is taken as already seen, so playback
                        // waits for the next acquisition.
                        mCurrentImage = (value.Results != null) ? value.Results.Image : null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the SolmetorInSightDisplay associated with this PropertySheet.
        /// </summary>
        protected virtual SolmetorInSightDisplay Display
        {
            get { return mDisplay; }
            set { mDisplay = value; }
        }

        /// <summary>
        /// Initializes the dialog.
        /// </summary>
        /// <param name="currentCell">The current cell location.</param>
        /// <param name="expr">The edit expression.</param>
        /// <param name="inDialog">True if showing in a dialog.</param>
        /// <param name="sensorName">The Sensor name.</param>
        /// <param name="options">Optional parameters required for launching the property sheet.</param>
        protected virtual void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options)
        {
        }

        /// <summary>
        /// Initializes a property sheet for a given SolmetorInSight/SolmetorInSightDisplay combination.
        /// </summary>
        /// <param name="insight">The SolmetorInSight used to initialize display.</param>
        /// <param name="display">The display to be edited.</param>
        /// <param name="currentCell">The current cell location.</param>
        /// <param name="expr">The edit expression.</param>
        /// <param name="inDialog">True if showing in a dialog.</param>
        /// <param name="sensorName">The Sensor name.</param>
        /// <param name="options">Optional parameters required for launching the property sheet.</param>
        /// <returns>A property sheet.</returns>
        public static PropertySheetBase Initialize(SolmetorInSight insight, SolmetorInSightDisplay display, SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options)
        {
            PropertySheetBase dialog = null;
            try
            {
                // Default to the default PropertySheet.
                SolmetorFunction func = insight.GetInternalIsp().FunctionTable.FindFunction(expr);

                // override the above, if specified in the options
                Type sheetType = (options != null) ? options["CustomPropertySheet"] as Type : null;

                // Sheet lookup order: an explicit CustomPropertySheet type from options, then an
                // assembly named after the function, then the function's EditDialog, then the
                // generic PropertySheet.
                if(sheetType != null)
                    dialog = CreateCustomPropertySheet(sheetType);

                if( dialog == null )
                    dialog = CreateCustomPropertySheet(func.Name);

                if( dialog == null )
                    dialog = CreateCustomPropertySheet(func.EditDialog);

                if(dialog == null)
                    dialog = new PropertySheet();

                // Function names are matched case-insensitively because both sets use
                // StringComparer.OrdinalIgnoreCase.
                if (sAutoHideSpreadSheetFunctions.Contains(func.Name))
                    dialog.AutoHideDisplayGrid = true;

                if (sAllowPlaybackFunctions.Contains(func.Name))
                    dialog.AllowPlayback = true;

                // InSight is assigned through the property setter, so this subscribes to
                // ResultsChanged and sets the current image from the latest results.
                dialog.InSight = insight;
                dialog.Display = display;

                // Initialize the property-sheet
                dialog.Initialize(currentCell, expr, inDialog, sensorName, options);
            }
            catch
            {
                // A dialog that is partly set up owns an InSight subscription and form resources,
                // so it is disposed before the exception is rethrown.
                if (dialog != null)
                {
                    dialog.Dispose();
                    dialog = null;
                }

                throw;
            }
            return dialog;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the display grid will be automatically toggled off when the dialog is opened.
        /// </summary>
        protected bool AutoHideDisplayGrid
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the display's zoom will be automatically restored back to
        /// whatever it was when the display is closed.
        /// </summary>
        protected bool AutoRestoreDisplayZoom
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether this property sheet allows playback (i.e. single-step the current image through the expression pointted to by this property sheet).
        /// </summary>
        public bool AllowPlayback
        {
            get;
            protected set;
        }

        /// <summary>
        /// Called before HandleNewImage() so that the property sheet can process pending updates that have been delayed.
        /// </summary>
        internal virtual void ProcessPendingUpdates()
        {
        }

        /// <summary>
        /// Called by the SolmetorInSight associated with this property sheet's control when results are changed.
        /// </summary>
        protected virtual void OnResultsChanged()
        {
            // Playback re-runs the edited expression only when live acquisition is off; with live
            // capture on, the camera already produces fresh results for every image.
            if (this.AllowPlayback)
            {
                try
                {
                    SolmetorInSight insight = this.InSight;
                    if ((insight != null) && !insight.LiveAcquisition)
                    {
                        SolmetorImage courierImage;
                        if (CheckForNewImage(out courierImage))
                            HandleNewImage(courierImage);
                    }
                }

                catch (Exception ex)
                {
                    ExceptionHelper.LogAndDebug(ex, null);
                }
            }
        }

        private string CurrentExpression
        {
            get
            {
                string expression = null;
                if (mInSight != null)
                {
                    // The expression is read from the PropertySheet cell location, not from the
                    // cell that is being edited.
                    SolmetorExpression expr = mInSight.GetInternalIsp().Expressions[SolmetorCellLocation.PropertySheet];
                    if (expr != null)
                        expression = expr.Expression;
                }

                return expression;
            }
        }

        private bool CheckForNewImage(out SolmetorImage newImage)
        {
            bool result = false;
            newImage = null;

            SolmetorImage courierImage = (mInSight != null && mInSight.Results != null) ? mInSight.Results.Image : null;
            if (courierImage != null)
            {
                int AcqSeqNum = courierImage.AcqSeqNum;
                int? previousAcqSeqNum = mCurrentImage?.AcqSeqNum;
                // The comparison is on nullable ints, so when no image has been handled yet
                // (previous is null) any courier image counts as new.
                if ((AcqSeqNum != previousAcqSeqNum))
                {
                    newImage = courierImage;
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Handle the new courier image.
        /// </summary>
        /// <param name="image">The new image.</param>
        protected virtual void HandleNewImage(SolmetorImage image)
        {
            SolmetorInSight insight = this.InSight;
            if ((insight != null) && !insight.LiveAcquisition)
            {
                // The image is recorded before the run is sent, so results raised by that run
                // carry the same AcqSeqNum and do not trigger another run.
                mCurrentImage = image;
                insight.GetInternalIsp().SendRunSingleRun(CurrentExpression, false, true);
                ProcessPendingUpdates();
            }

        }

        /// <summary>
        /// Looks for any parameterless constructor, public or non-public. Returns null if there is
        /// none or if the call throws, so the caller can fall through to the next option.
        /// </summary>
        private static PropertySheetBase CreateCustomPropertySheet(Type sheetType)
        {
            if(sheetType == null)
                return null;

            try
            {
                ConstructorInfo constructor = sheetType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);

                if(constructor == null)
                    return null;

                PropertySheetBase propSheet = null;
                propSheet = (PropertySheetBase) constructor.Invoke(null) ;

                return propSheet;
            }
            catch(Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message);
                return null;
            }
        }

        static Hashtable mPropertySheets = new Hashtable();

        private static readonly HashSet<string> sAutoHideSpreadSheetFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "BeadFind" };
        private static readonly HashSet<string> sAllowPlaybackFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "FindPatMaxRedLine", "FindPatMaxRedLineColor" };

        private static PropertySheetBase CreateCustomPropertySheet(string functionName)
        {
            object val = mPropertySheets[functionName];
            PropertySheetBase propSheet = null;

            // A cached false means an earlier lookup failed, so neither the assembly load nor the
            // type search is repeated for that function name. Only a name never seen before
            // reaches this branch.
            if(val == null)
            {
                val = false;
                string assemblyName = "Cognex.InSight.Controls.PropertySheet." + functionName;
                try
                {
                    Assembly asm = Assembly.Load(assemblyName);
                    if(asm != null)
                    {
                        string typeName = "Cognex.InSight.Controls.PropertySheet." + functionName;
                        Type t = asm.GetType(typeName, true, true);
                        ConstructorInfo constructor = t.GetConstructor(Type.EmptyTypes);
                        // The type must be a subclass of PropertySheetBase; otherwise false is
                        // cached and the cast below is never attempted.
                        if(constructor != null && constructor.ReflectedType.IsSubclassOf(typeof(PropertySheetBase)))
                        {
                            val = constructor;
                        }
                    }
                }
                catch(Exception)
                {
                    // Not handling.
                }
                finally
                {
                    // The result is cached even when the load or type lookup throws, so each
                    // function name costs at most one assembly load per process.
                    mPropertySheets[functionName] = val;
                }
            }

            if(val is ConstructorInfo)
            {
                // The constructor was cached as a valid subclass, so a failure here comes from the
                // sheet's own constructor; caching false makes later calls for this function skip
                // straight to the next fallback.
                try
                {
                    ConstructorInfo constructor = (ConstructorInfo) val;
                    propSheet = (PropertySheetBase) constructor.Invoke(null);
                }
                catch(Exception)
                {
                    // Not handling. Just not constructing.
                    // Reset the value to avoid trying to locate the sheet again.
                    mPropertySheets[functionName] = false;
                }
            }

            return propSheet;
        }

        /// <summary>
        /// Invokes the SolmetorInSightDisplay.<see cref="SolmetorInSightDisplay.EditCellExpressionCompletedEvent"/> event.
        /// </summary>
        /// <param name="args">A <see cref="SolmetorEditEventArgs"/> that contains the event data.</param>
        public void OnEditCompleted(SolmetorEditEventArgs args)
        {
            if (this.Display != null)
                this.Display.OnEvent(SolmetorInSightDisplay.EditCellExpressionCompletedEvent, args);
        }

		#region Dispose overide

		/// <summary>
		/// Called when the form is loaded.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

            // The state is captured before the grid is hidden; otherwise the saved state would
            // already have the grid off.
            if (this.AutoHideDisplayGrid || this.AutoRestoreDisplayZoom)
                mOriginalDisplayState = DisplayStateRestorer.CaptureState(this.Display, this.AutoRestoreDisplayZoom, this.AutoHideDisplayGrid);

            if ((this.AutoHideDisplayGrid) && (this.Display != null))
            {
                // ShowImage is set to true along with turning the grid off, so the display is not
                // left showing nothing.
                this.Display.ShowImage = true;
                this.Display.ShowGrid = false;
            }
        }

		/// <summary>
		/// Called when the form is closed.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);

            // If our dialog is getting ignored, it means that another dialog has already been started, and we don't want
            // to muck the display while it is in its editing state, so be careful when adjusting this state.
            if (this.DialogResult != DialogResult.Ignore)
            {
                if ((this.Display != null) && (this.Display.State == SolmetorDisplayState.EditingCellExpression))
                    this.Display.ResetToNormalState(false);

                if (mOriginalDisplayState != null)
                {
                    mOriginalDisplayState.Restore();
                    mOriginalDisplayState = null;
                }
            }

            // Release current references.
			this.InSight = null;
            this.Display = null;
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}

				if (mInSight != null)
				{
					mInSight.ResultsChanged -= new EventHandler(InSight_ResultsChanged);
					mInSight = null;
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		protected override SpecificDialogOptions GetDialogOptions()
		{
			SpecificDialogOptions options = new SpecificDialogOptions();
			options.AllowMinimizeAndMaximize = true;

			return options;
		}

		private void InSight_ResultsChanged(object sender, EventArgs args)
		{
			OnResultsChanged();
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// PropertySheetBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.MinimumSize = new System.Drawing.Size(300, 250);
			this.Name = "PropertySheetBase";
			this.RootElement.ApplyShapeToControl = true;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Private Properties / Constructor

        #region Data Members - Private
        private static string sInitialExpression = string.Empty;
        private DisplayStateRestorer mOriginalDisplayState;
        private SolmetorImage mCurrentImage;
        private SolmetorInSight mInSight;

        #endregion

        #endregion
    }
}
