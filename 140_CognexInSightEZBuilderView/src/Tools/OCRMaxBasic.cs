using System.Configuration;
using System.Linq;
using Cognex.Common;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal.OcrMax;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.Security;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Tools
{
    using EZBuilderView = global::Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    public class OCRMaxBasic : OCRMax, ICustomTabsEasyBuilderToolManager, IDisposable
    {
        /// <summary>
        /// IsSupported checks that this snippet file exists, and AddTool inserts it.
        /// </summary>
        private const string SnippetFile = @"EasyBuilder\OCRMaxBasic.cxd";
        private OcrMaxFont mFontEditor;
        private OcrMaxSetter mSetter;

        private OCRMaxFontControl mOcrMaxFontControl;

        private OcrMaxBasicSetupControl mMaxBasicSetupControl;
        private OcrMaxBasicAutoTuneControl mMaxBasicAutoTuneControl;

        private OCRMaxFieldingControl mFieldingControl;

        private bool mAppConfigCheckedForVisibility;
        private bool mVisibleToOperator;

        #region IDisposable

        /// <summary>
        /// IDisposable requires that Dispose() be called when we are through using ths object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(disposing: true);
            // This prevents the finalizer from running the cleanup a second time after an explicit
            // Dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cleanup unmanaged resources.
        /// </summary>
        /// <param name="disposing">True if being called from Dispose(), false if from the
        /// destructor.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The same cleanup runs from Dispose and from the finalizer. Each Clean method checks
            // for null first, so calling it repeatedly is harmless.
            this.CleanFontEditor();
            this.CleanOcrMaxFontControl();
            this.CleanAutoTuneControl();
            this.CleanFieldingControl();
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        ~OCRMaxBasic() => this.Dispose(disposing: false);

        #endregion

        #region EasyBuilder Specialized Properties

        /// <summary>
        /// Returns a state of true or false indicating whether this EasyBuilder item
        /// is supported with the connected Sensor.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // All four conditions must hold. Evaluation short-circuits, so the snippet file is
                // checked only after the GUID, tool and function checks pass.
                return AreAnyGuidsEnabled(Guids) &&
                    AreToolsSupported(SolmetorSupportedTools.OCRMax) &&
                    FunctionExists("OCRMax") &&
                    SnippetFileExists(SnippetFile);

            }
        }

        /// <summary>
        /// Determines if the operator sees this EasyBuilder item in the Insert Item dialog.
        /// </summary>
        public override bool Visible
        {
            get
            {
                // The visibility decision is computed on the first read and cached for the life of
                // this instance. Later changes to the sensor or to the app settings are not picked
                // up.
                if (false == mAppConfigCheckedForVisibility)
                {
                    mVisibleToOperator = base.Visible;
                    // Check for new behavior:
                    // Should be visible for 2000 series sensors with no spreadsheet.
                    if (mVisibleToOperator)
                    {
                        // When the base allows it, visibility is narrowed further to 2000 series
                        // sensors that have no spreadsheet support.
                        mVisibleToOperator = EZSystem.InSight.Sensor.Is2000Series &&
                                !EZSystem.InSight.Sensor.SpreadsheetSupported;
                    }

                    // The app setting is consulted only when visibility is still false, so it can
                    // turn the item on (even when base.Visible is false) but never hide it. The
                    // key is BrowseName plus ".Visible", for example "Identification Tools|Read
                    // Text (OCR).Visible".
                    if (false == mVisibleToOperator)
                    {
                        var key = string.Format("{0}.Visible", BrowseName);
                        var value = ConfigurationManager.AppSettings[key];
                        if (null != value)
                        {
                            try
                            {
                                // Convert.ToBoolean accepts only "true" or "false"
                                // (case-insensitive, surrounding whitespace allowed). Any other
                                // text throws; the exception is logged and the item stays hidden.
                                mVisibleToOperator = Convert.ToBoolean(value);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHelper.Log(ex);
                            }
                        }
                    }
                    // The flag is set even when the setting is missing or malformed, so the lookup
                    // and any logging happen at most once.
                    mAppConfigCheckedForVisibility = true;
                }
                return mVisibleToOperator;
            }
        }

        /// <summary>
        /// Gets the current <see cref="EasyBuilderSnippetMgr.Guids"/>.
        /// </summary>
        protected override IEnumerable<Guid> Guids
        {
            get
            {
                yield return EzToolGuids.Identification.OcrMaxBasic;
            }
        }

        /// <summary>
        /// By returning the correct index, EZ-Builder can present the user with the correct Apply
        /// button.
        /// </summary>
        protected override EasyBuilderSnippetMgrIndex Index
        {
            get
            {
                return EasyBuilderSnippetMgrIndex.OCRMaxBasic;
            }
        }

        #endregion

        #region EasyBuilder Information Provider

        /// <summary>
        /// Gets the description for this easy builder item.
        /// </summary>
        public override string Description
        {
            get
            {
                return EZBuilderView.OcrMaxBasicDescription;
            }
        }

        /// <summary>
        /// Gets the instructions for this easy builder item.
        /// </summary>
        public override string Instructions
        {
            get
            {
                return EZBuilderView.OcrMaxBasicInstructions;
            }
        }

        /// <summary>
        /// Gets the sort id for this easy builder item.
        /// </summary>
        public override int SortId
        {
            get
            {
                return 9451;
            }
        }

        /// <summary>
        /// Gets the name for this easy builder item.  This is the name that shows up in the
        /// combobox for sorting the easy builder items by category.
        /// </summary>
        public override string Name
        {
            get
            {
                return EZBuilderView.OCRMaxBasic;
            }
        }

        /// <summary>
        /// Returns the browse name for this Tool.  This is the name that is desplayed in the
        /// EZ-Builder | Insert menu.
        /// </summary>
        public override string BrowseName
        {
            get
            {
                // The "|" separates the menu category from the item name. This string also forms
                // the app setting key read by Visible.
                return "Identification Tools|Read Text (OCR)";
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method is called by the EZ-Builder system when the user has double-clicked on
        /// this item to add it to the list.  This method causes the correct default snippet to
        /// be added to the system at a default region setting.  (If EZ-Builder is set to
        /// repeated mode of more than a single instance, this method will ask EZ-Builder for
        /// a region that will not overlap the previously defined instance.)
        /// </summary>
        public override void AddTool()
        {
            // With English-only tags the name is always "Text"; otherwise the localized default
            // name is used.
            var name = this.EZSystem.EnglishOnlyTags
                ? "Text"
                : EZBuilderView.OcrMaxDefaultName;

            // The new region starts at 300 by 100 and allows every kind of edit.
            base.DefineRegion(
                snippetFileName: SnippetFile,
                baseName: name,
                size: new System.Drawing.Size(300, 100),
                editFlags: SolmetorEditFlags.All);
        }

        /// <summary>
        /// Returns a list of controls that comprise this easybuilderitems edit capabilities.
        /// This list is used by the EZ-Builder system to make these edit controls available to
        /// the operator.
        /// </summary>
        /// <param name="tool">The edit control's assigned tool.</param>
        /// <returns>A list of controls that make up this EasyBuilder item's edit controls.</returns>
        public override List<Control> GetEditControls(EasyBuilderTool tool)
        {
            var controls = new List<Control>();

            SetupFontEditorAndSetter(tool);

            // The previous training control is detached from the sensor before a new one replaces
            // it.
            CleanOcrMaxFontControl();
            mOcrMaxFontControl = new OCRMaxFontControl
            {
                Text = EZBuilderView.Training,
                InSight = EZSystem.InSight,
                Display = EZSystem.Display,
                OcrTool = tool,
                OcrFont = mFontEditor,
                OcrSetter = mSetter,
                LibrarySnippet = EZSystem.OCRMaxFontLibrary
            };
            mOcrMaxFontControl.Initialize(GetOcrMaxExpression(tool));
            mOcrMaxFontControl.ConfigureForOcrMaxBasicTool();
            mOcrMaxFontControl.RefreshFont();

            controls.Add(mOcrMaxFontControl);
            return controls;
        }

        protected override void OnBeforeInsertSnippet(EasyBuilderSystem system)
        {
            base.OnBeforeInsertSnippet(system);

            // The font library snippet is loaded only for sensor version 4.7.1 or later; an exact
            // 4.7.1 compares as 0 and is included.
            if (system.InSight.Sensor.Version.CompareTo(4, 7, 1) >= 0)
            {
                OcrMaxLibrarySnippet.LoadSnippet(system);
            }
        }

        protected override void OnAfterInsertSnippet(EasyBuilderSystem system, EasyBuilderTool tool)
        {
            base.OnAfterInsertSnippet(system, tool);

            // The null check skips default font selection when the system has no font library.
            system.OCRMaxFontLibrary?.SelectDefaultFont(tool);
        }

        IEnumerable<Tuple<string, UserControl>> ICustomTabsEasyBuilderToolManager.GetCustomTabControls(EasyBuilderTool easyBuilderTool)
        {
            var tabs = new List<Tuple<string, UserControl>>();
            // A null tool yields an empty list rather than null.
            if (easyBuilderTool == null)
            {
                return tabs;
            }
            
            // Tabs are listed in display order: auto-tune, setup, fielding.
            var tuneControl = GetAutoTuneControl(easyBuilderTool);
            tabs.Add(Tuple.Create<string, UserControl>(EZBuilderView.AutoTune, tuneControl as UserControl));

            var setupControl = GetOcrSetupControl(easyBuilderTool);
            tabs.Add(Tuple.Create<string, UserControl>(EZBuilderView.Setup, setupControl as UserControl));

           var fieldingControl = GetOcrFieldingControl(easyBuilderTool);
            tabs.Add(Tuple.Create<string, UserControl>(EZBuilderView.Fielding, fieldingControl as UserControl));

            return tabs;
        }

        void ICustomTabsEasyBuilderToolManager.OverrideSplitTabSizes(Telerik.WinControls.UI.RadSplitContainer splitContainer)
        {
            // An empty container is left untouched, because SplitPanels[0] would throw.
            if(splitContainer == null || splitContainer.SplitPanels.Count == 0)
                return;

            // RelativeRatio specifies what the minimum size will be for the Controls tab group.
            splitContainer.SplitPanels[0].SizeInfo.SizeMode = Telerik.WinControls.UI.Docking.SplitPanelSizeMode.Relative;
            // The first panel takes 30% of the width and the full height.
            splitContainer.SplitPanels[0].SizeInfo.RelativeRatio = new System.Drawing.SizeF(0.30f, 1);
        }

        public AutoTuneDialog CreateAutoTuneDialog(EasyBuilderTool tool)
        {
            // This returns null when there is no tool or its OcrMax cell location is invalid, so
            // callers must check for null.
            if ((tool == null) || !tool.OcrMaxLocation.IsValid)
            {
                return null;
            }

            mAutoTuneDlg = new AutoTuneDialog(tempMode: true)
            {
                Tag = tool,
                InSight = EZSystem.InSight,
                Display = EZSystem.Display,
                CellLocation = tool.OcrMaxLocation,
                ReadOnlyFont = IsSelectedFontReadOnly(tool),
            };
            mAutoTuneDlg.ExpressionEditor = new OCRMaxExpressionEditor(EZSystem.InSight, tool.OcrMaxLocation);
            mAutoTuneDlg.EditRegionEnable = false;
            mAutoTuneDlg.Initialize(GetOcrMaxExpression(tool));

            // A new dialog is built on every call, and each one gets its own close handler.
            mAutoTuneDlg.FormClosed += this.AutoTuneDlg_Closed;
            return mAutoTuneDlg;
        }

        /// <summary>
        /// The font editor and setter are created once and reused. Each call rebinds them to the
        /// given tool and re-reads its settings. Expression must be set before QueryAll, and the
        /// setter is refreshed only after the query so it receives current values.
        /// </summary>
        private void SetupFontEditorAndSetter(EasyBuilderTool tool)
        {
            if (mFontEditor == null)
            {
                mFontEditor = new OcrMaxFont();
            }
            if (mSetter == null)
            {
                // The sensor function lookup happens only when the setter is first created.
                var function = this.EZSystem.InSight.GetInternalIsp().FunctionTable.FindFunction("SetOcrMaxSettings");
                mSetter = new OcrMaxSetter(function);
            }

            mFontEditor.InSight = this.EZSystem.InSight;
            mFontEditor.CellLocation = tool.OcrMaxLocation;
            mFontEditor.Expression = GetOcrMaxExpression(tool);
            mFontEditor.QueryAll();
            mSetter.UpdateArgumentValues(mFontEditor.Name, mFontEditor.OcrMaxSettings);
        }

        private OCRMaxFieldingControl GetOcrFieldingControl(EasyBuilderTool tool)
        {
            // The editor and setter are re-read here so that the fielding tab does not reuse
            // settings from an earlier tool.
            SetupFontEditorAndSetter(tool);

            CleanFieldingControl();
            mFieldingControl = new OCRMaxFieldingControl
            {
                Text = EZBuilderView.Fielding,
                InSight = this.EZSystem.InSight,
                Display = this.EZSystem.Display,
                OcrTool = tool
            };
            mFieldingControl.Initialize(mFontEditor, mSetter);
            return mFieldingControl;
        }

        private OcrMaxBasicSetupControl GetOcrSetupControl(EasyBuilderTool ocrTool)
        {
            mMaxBasicSetupControl = new OcrMaxBasicSetupControl(ocrTool, EZSystem)
            {
                Text = EZBuilderView.Setup
            };
            return mMaxBasicSetupControl;
        }

        private OcrMaxBasicAutoTuneControl GetAutoTuneControl(EasyBuilderTool ocrTool)
        {
            var expression = GetOcrMaxExpression(ocrTool);
            // The old auto-tune control is unhooked first so that it no longer refreshes the
            // training tab after it has been replaced.
            CleanAutoTuneControl();
            mMaxBasicAutoTuneControl = new OcrMaxBasicAutoTuneControl(this, ocrTool, EZSystem, expression)
            {
                Text = EZBuilderView.Setup
            };
            // Font changes made during auto-tune are pushed to the training tab, if one exists.
            mMaxBasicAutoTuneControl.FontModified += MaxBasicSetupControlOnFontModified;
            return mMaxBasicAutoTuneControl;
        }

        private void MaxBasicSetupControlOnFontModified(object sender, EventArgs e) => mOcrMaxFontControl?.RefreshFont();

        private void CleanFontEditor()
        {
            if (mFontEditor != null)
            {
                mFontEditor.InSight = null;
                mFontEditor = null;
            }
        }

        private void CleanOcrMaxFontControl()
        {
            if (mOcrMaxFontControl != null)
            {
                mOcrMaxFontControl.InSight = null;
                mOcrMaxFontControl = null;
            }
        }

        private void CleanAutoTuneControl()
        {
            if (null != mMaxBasicAutoTuneControl)
            {
                mMaxBasicAutoTuneControl.FontModified -= MaxBasicSetupControlOnFontModified;
                mMaxBasicAutoTuneControl = null;
            }
        }

        private void CleanFieldingControl()
        {
            if (null != mFieldingControl)
            {
                mFieldingControl.InSight = null;
                mFieldingControl = null;
            }
        }
        #endregion
    }
}
