/*
 * Serves as the view half of a record/playback options panel: the controller built in the
 * constructor reads and writes settings through the explicitly implemented view interfaces, while
 * the control event handlers pass user edits back to it. Display, InSight and SensorName are
 * stored on the controller, which keeps the live state. Record-tab and playback-tab validity are
 * reported separately by the controller and merged, after a deferred and coalesced check, into one
 * DataValidChange event. Permissions from the connected users decide whether the tabs and shared
 * buttons can be edited. The playback folder drop-down redraws its item text whenever its list is
 * resized.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Sensor;
using System.ComponentModel;
using Cognex.Common;
using System.Threading.Tasks;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.Controls.Display.Internal
{
	internal class RecordPlaybackOptionsControl : UserControl, IRecordPlaybackOptionsView, IRecordOptionsView, IPlaybackOptionsView, IFenvavelPermissionBased, IRequestResize, IHaveLayoutConstraints
	{
		#region Private Fields

		/// <summary>
		/// Created in the constructor only after InitializeComponent, so every control it may touch
		/// already exists.
		/// </summary>
		private readonly RecordPlaybackOptionsController mController;
		/// <summary>
		/// Maps each tab page to its enum value; read forward by the CurrentTab getter and searched
		/// backward by SetCurrentTab.
		/// </summary>
		private readonly Dictionary<RadPageViewPage, RecordPlaybackTabIndex> mTabIndex;
		private SolmetorInSightDisplay mDisplay;
		private int mImageCount;
		private SolmetorInSight mInSight;
		private int mPlaybackImageCount;
		private SolmetorInSightDisplayRecorder mRecorder;
		private Type mSelectFormatBufferViewType;
		/// <summary>
		/// Incremented once per validity report; FireOnDataValidChangedAsync compares against it so
		/// that only the latest pending report raises the event.
		/// </summary>
		private int mDataValidChangedId;
		/// <summary>
		/// Last combined validity sent to listeners; it is null until the first report, so that
		/// first report always raises DataValidChange.
		/// </summary>
		private bool? mDataValid;
		/// <summary>
		/// ANDed with mPlaybackDataValid; the panel counts as valid only when both tabs are valid.
		/// </summary>
		private bool mRecordDataValid;
		private bool mPlaybackDataValid;

		private System.ComponentModel.IContainer components;
		private Cognex.InSight.Controls.UI.TabControl tabRecordPlayback;
		private Telerik.WinControls.UI.RadPageViewPage tabRecord;
		private Cognex.InSight.Controls.UI.GroupBox grpRecordFolder;
		private System.Windows.Forms.Label lblImageCountResult;
		private System.Windows.Forms.Label lblImageCount;
		private Cognex.InSight.Controls.UI.Button btnRecordBrowse;
		private System.Windows.Forms.TextBox txtRecordFolder;
		private Cognex.InSight.Controls.UI.GroupBox grpRecordOnCellState;
		private Telerik.WinControls.UI.RadPageViewPage tabPlayback;
		private System.Windows.Forms.Label lblSeconds;
		private Cognex.InSight.Controls.UI.NumericEdit numTimeDelay;
		private System.Windows.Forms.Label lblTimeDelay;
		private Cognex.InSight.Controls.UI.GroupBox grpPlaybackMode;
		private Cognex.InSight.Controls.UI.RadioButton optPlaybackSinglePass;
		private Cognex.InSight.Controls.UI.RadioButton optPlaybackContinuous;
		private Cognex.InSight.Controls.UI.CheckBox chkAlwaysShow;
		private System.Windows.Forms.Label lblWatchCell;
		private System.Windows.Forms.Label lblWatchCellValue;
		private Cognex.InSight.Controls.UI.Button btnRestoreDefaults;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogRecord;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogPlayback;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private Cognex.InSight.Controls.UI.RadioButton optDontUseWatchCell;
		private Cognex.InSight.Controls.UI.RadioButton optRecordNonZeroValues;
		private Cognex.InSight.Controls.UI.RadioButton optRecordZeroOrErrorValues;
		private Cognex.InSight.Controls.UI.RadioButton optSortOnWatchCellValue;
		private Cognex.InSight.Controls.UI.Button btnSelectCell;
		private Cognex.InSight.Controls.UI.Button btnClearGoodBadFolders;
		private Cognex.InSight.Controls.UI.Button btnClearRecordFolder;
		private Cognex.InSight.Controls.UI.GroupBox grpPlaybackFolder;
		private Cognex.InSight.Controls.UI.Button btnPlaybackBrowse;
		private Cognex.InSight.Controls.UI.DropDownList cboPlaybackFolder;
		private System.Windows.Forms.Label lblPlaybackImageCountResult;
		private System.Windows.Forms.Label lblPlaybackImageCount;
		private Cognex.InSight.Controls.UI.GroupBox grpFilenameFormat;
		private Cognex.InSight.Controls.UI.DropDownList cboFilenameFormat;
		private System.Windows.Forms.Label lblFilenameFormat;
		private System.Windows.Forms.Label lblFilenamePrefix;
		private System.Windows.Forms.Label lblFileType;
		private System.Windows.Forms.TextBox txtFilenamePrefix;
		private Cognex.InSight.Controls.UI.DropDownList cboFileType;
		private System.Windows.Forms.Label lblExampleValue;
		private System.Windows.Forms.Label lblExample;
		private Cognex.InSight.Controls.UI.GroupBox grpMisc;
		private Cognex.InSight.Controls.UI.NumericEdit numMaxImages;
		private System.Windows.Forms.Label lblMaxImages;
		private Cognex.InSight.Controls.UI.DropDownList cboImageResolution;
		private System.Windows.Forms.Label lblImageResolution;
		private System.Windows.Forms.TableLayoutPanel pnlRecordPlayback;
		private System.Windows.Forms.TableLayoutPanel pnlFilenameFormat;
		private System.Windows.Forms.TableLayoutPanel pnlMisc;
		private System.Windows.Forms.Label lblBitDepth;
		private Cognex.InSight.Controls.UI.DropDownList cboBitDepth;
		private System.Windows.Forms.TableLayoutPanel pnlRecord;
		private System.Windows.Forms.TableLayoutPanel pnlImages;
		private System.Windows.Forms.TableLayoutPanel pnlWatchCell;
		private System.Windows.Forms.TableLayoutPanel pnlRecordOnCellState;
		private System.Windows.Forms.TableLayoutPanel pnlSelectWatchCell;
		private System.Windows.Forms.TableLayoutPanel pnlRecordFolder;
		private System.Windows.Forms.TableLayoutPanel pnlRecordFolderValue;
		private System.Windows.Forms.TableLayoutPanel pnlRecordImageCount;
		private System.Windows.Forms.TableLayoutPanel pnlPlaybackFolder;
		private System.Windows.Forms.TableLayoutPanel pnlPlaybackFolderValue;
		private System.Windows.Forms.TableLayoutPanel pnlPlayback;
		private System.Windows.Forms.TableLayoutPanel pnlPlaybackImageCount;
		private System.Windows.Forms.TableLayoutPanel pnlTimeDelay;

		#endregion

		#region Constructors and Destructors

		public RecordPlaybackOptionsControl()
		{
			InitializeComponent();

			// Both pages exist only after InitializeComponent, so the map must be built here and
			// not in a field initializer.
			mTabIndex = new Dictionary<RadPageViewPage, RecordPlaybackTabIndex>
				{
					{
						tabRecord, RecordPlaybackTabIndex.RecordTabIndex
					},
					{
						tabPlayback, RecordPlaybackTabIndex.PlaybackTabIndex
					}
				};

			// Hooked so the playback-mode group can be widened once the page first becomes visible
			// and its radio buttons have real widths.
			tabPlayback.VisibleChanged += tabPlayback_VisibleChanged;

			// TextChanged rather than a value event, so the controller hears about every edit of
			// the typed text and not only committed values.
			numMaxImages.TextChanged += numMaxImages_TextChanged;
			numTimeDelay.LostFocus += numTimeDelay_LostFocus;
			mController = new RecordPlaybackOptionsController( this );

			// Builds a 16x16 copy of the system warning icon for the error provider. GetHicon
			// hands out a native handle that Icon.FromHandle does not own, so the icon is cloned
			// for the provider, the temporary is disposed, and the handle is released with
			// DestroyIcon.
			using( var warningBitmap = new Bitmap( SystemIcons.Warning.ToBitmap(), new Size( 16, 16 ) ) )
			{
				IntPtr iconHandle = warningBitmap.GetHicon();
				Icon warningIcon = Icon.FromHandle( iconHandle );
				errorProvider.Icon = (Icon) warningIcon.Clone();
				warningIcon.Dispose();
				Cognex.Explorer.Win32.SafeNativeMethods.DestroyIcon( iconHandle );
			}

			var playbackComboBoxElement = cboPlaybackFolder.ListElement;
			// With automatic width off, the list keeps the control's width, and long paths are
			// shortened in cboPlaybackFolder_VisualListItemFormatting instead of widening the
			// list.
			cboPlaybackFolder.AutoSizeDropDownWidth = false;
			cboPlaybackFolder.VisualListItemFormatting += cboPlaybackFolder_VisualListItemFormatting;
			playbackComboBoxElement.PropertyChanged += ListElement_PropertyChanged;
		}

		/// <summary>
		/// When the list element's Bounds change, every visual item in the list's first child
		/// container is synchronized again, so text laid out for the old width is refreshed against
		/// the new width.
		/// </summary>
		void ListElement_PropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			var xs = cboPlaybackFolder.DropDownListElement.ListElement;
			if( e.PropertyName == "Bounds" )
			{
				foreach( RadListVisualItem item in xs.Children[0].Children )
				{
					item.Synchronize();
				}
			}
		}

		void cboPlaybackFolder_VisualListItemFormatting( object sender, VisualItemFormattingEventArgs args )
		{
			var visual = args.VisualItem;
			// Width left for text is the list width minus a vertical scroll bar, e.g. 300 - 17 =
			// 283 pixels. Only the visual text is replaced by PathHelper.Shorten; the item's
			// Data.Text keeps the full path.
			var step = cboPlaybackFolder.DropDownListElement.ListElement.Size.Width - SystemInformation.VerticalScrollBarWidth;
			visual.Text = PathHelper.Shorten( visual.Data.Text, step, visual.Font );
		}

		#endregion

		#region Public Properties

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public SolmetorInSight InSight
		{
			get
			{
				return mController.InSight;
			}
			set
			{
				// The controller holds the instance and the getter reads it back from there; the
				// local copy is cached, and permissions are refreshed from the new instance right
				// away.
				mController.InSight = value;
				mInSight = value;
				this.UpdatePermissionsFromInSight( value );
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public SolmetorInSightDisplay Display
		{
			get
			{
				return mController.Display;
			}
			set
			{
				mController.Display = value;

				mDisplay = value;
				// A null display is passed to the controller but leaves mRecorder and the
				// controller's Recorder as they were.
				if( mDisplay != null )
				{
					mRecorder = mDisplay.Recorder;
					mController.Recorder = mRecorder;
				}
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public Type SelectFormatBufferViewType
		{
			get
			{
				return mSelectFormatBufferViewType;
			}
			set
			{
				mSelectFormatBufferViewType = value;

				// Any non-null view type switches every caption to symbolic-tag wording and hides
				// the watch-cell label, value and select button.
				bool isSymbolicTag = mSelectFormatBufferViewType != null;
				grpRecordOnCellState.Text = isSymbolicTag ? InSightDisplay.SymbolicTagSort : InSightDisplay.WatchCellSort;
				optDontUseWatchCell.Text = isSymbolicTag ? InSightDisplay.DoNotUseSymbolicTag : InSightDisplay.DoNotUseWatchCell;
				optRecordNonZeroValues.Text = isSymbolicTag ? InSightDisplay.RecordPassImagesToGoodFolder : InSightDisplay.RecordNonzeroValuesToGoodFolder;
				optRecordZeroOrErrorValues.Text = isSymbolicTag ? InSightDisplay.RecordFailImagesToBadFolder : InSightDisplay.RecordZeroOrErrValuesToBadFolder;
				optSortOnWatchCellValue.Text = isSymbolicTag ? InSightDisplay.SortOnPassfailRecordToGoodbadFolders : InSightDisplay.SortOnValueRecordToGoodbadFolders;
				btnSelectCell.Text = isSymbolicTag ? InSightDisplay.SelectTag : InSightDisplay.SelectCell;
				lblWatchCell.Text = isSymbolicTag ? InSightDisplay.SymbolicTag : InSightDisplay.WatchCell;

				//display of old watchcell textbox and button
				lblWatchCell.Visible = !isSymbolicTag;
				lblWatchCellValue.Visible = !isSymbolicTag;
				btnSelectCell.Visible = !isSymbolicTag;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public string SensorName
		{
			get
			{
				return mController.SensorName;
			}
			set
			{
				mController.SensorName = value;
			}
		}

		public void UpdatePermissions( ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser )
		{
			// Editing needs modify permission from both users, each checked against its own key;
			// if either lacks it, both tabs, Restore Defaults and the always-show check box are
			// disabled.
			bool isEnabled = inSightUser.HasModifyPermission( "IS.PROTECTEDCFG" ) && explorerUser.HasModifyPermission( "ISE.PROTECTEDCFG" );
			tabPlayback.Enabled = isEnabled;
			tabRecord.Enabled = isEnabled;
			btnRestoreDefaults.Enabled = isEnabled;
			chkAlwaysShow.Enabled = isEnabled;
		}

		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			return new LayoutConstraints { ButtonsShouldAutosize = true };
		}

		#endregion
		RecordPlaybackTabIndex IRecordPlaybackOptionsView.CurrentTab
		{
			get
			{
				// Looks up the selected page in mTabIndex; the dictionary indexer throws
				// KeyNotFoundException if the selected page is not one of the two mapped pages.
				return mTabIndex[tabRecordPlayback.SelectedPage];
			}
			set
			{
				// Goes through SetCurrentTab, so a change made by the controller does not echo
				// back as OnTabChanged.
				SetCurrentTab( value );
			}
		}

		bool IRecordPlaybackOptionsView.IsMultiSheet
		{
			set
			{
				// One caption is chosen and applied to both the record and playback count labels,
				// so the two tabs always agree.
				var text = value ? InSightDisplay.RecordPlaybackDialogImageSetCount :
									InSightDisplay.RecordPlaybackDialogImageCount;
				lblPlaybackImageCount.Text = text;
				lblImageCount.Text = text;
			}
		}

		bool IRecordPlaybackOptionsView.ShowOptionDialogBeforeRecordPlayback
		{
			get
			{
				return chkAlwaysShow.Checked;
			}
			set
			{
				chkAlwaysShow.Checked = value;
			}
		}

		string IRecordOptionsView.RecordFolder
		{
			get
			{
				return txtRecordFolder.Text;
			}
			set
			{
				txtRecordFolder.Text = value;
			}
		}

		int IRecordOptionsView.RecordMaxLimit
		{
			set
			{
				// The value is lowered before the maximum so it never sits above the new limit,
				// e.g. value 500 with limit 200 becomes 200 and then the maximum becomes 200;
				// raising the limit leaves the value unchanged.
				if( numMaxImages.Value > value )
				{
					numMaxImages.Value = value;
				}
				numMaxImages.Maximum = value;
			}
		}

		int IRecordOptionsView.RecordMax
		{
			get
			{
				// The decimal value is cast to int, which drops any fractional part.
				return (int) numMaxImages.Value;
			}
			set
			{
				// Only the upper bound is enforced here, e.g. 20000 against the designer maximum
				// of 10000 sets 10000.
				var newMax = new decimal( value );
				if( newMax > numMaxImages.Maximum )
				{
					newMax = numMaxImages.Maximum;
				}
				numMaxImages.Value = newMax;
			}
		}

		int IRecordOptionsView.RecordImageCount
		{
			get
			{
				return mImageCount;
			}
			set
			{
				mImageCount = value;
				lblImageCountResult.Text = mImageCount.ToString();
			}
		}

		SolmetorImageResolution IRecordOptionsView.RecordResolution
		{
			get
			{
				return cboImageResolution.GetSelectedValue<SolmetorImageResolution> ();
			}
			set
			{
				cboImageResolution.SelectedValue = value;
			}
		}

		void IRecordOptionsView.SetRecordResolutions( IEnumerable<SolmetorImageResolution> resolutions )
		{
			PopulateDropdown( cboImageResolution, resolutions );
		}

		RecordFilenameFormat IRecordOptionsView.FilenameFormat
		{
			get
			{
				return cboFilenameFormat.GetSelectedValue<RecordFilenameFormat> ();
			}
			set
			{
				cboFilenameFormat.SelectedValue = value;
			}
		}

		void IRecordOptionsView.SetFilenameFormats( IEnumerable<RecordFilenameFormat> formats )
		{
			// The selection handler is passed in so it can be detached while the list is refilled,
			// which keeps the refill from reaching the controller as a user change.
			PopulateDropdown( cboFilenameFormat, formats, cboFilenameFormat_SelectedIndexChanged );
		}

		RecordFilenameType IRecordOptionsView.FilenameType
		{
			get
			{
				return cboFileType.GetSelectedValue<RecordFilenameType> ();
			}
			set
			{
				cboFileType.SelectedValue = value;
			}
		}

		void IRecordOptionsView.SetFilenameTypes( IEnumerable<RecordFilenameType> types )
		{
			PopulateDropdown( cboFileType, types, cboFileType_SelectedIndexChanged );
		}

		bool IRecordOptionsView.FilenameTypeEnabled
		{
			get
			{
				return cboFileType.Enabled;
			}
			set
			{
				cboFileType.Enabled = value;
			}
		}

		string IRecordOptionsView.FilenamePrefix
		{
			get
			{
				return txtFilenamePrefix.Text;
			}
			set
			{
				txtFilenamePrefix.Text = value;
			}
		}

		string IRecordOptionsView.FilenameExampleString
		{
			set
			{
				// The example wraps the prefix label's caption, not the typed prefix, in angle
				// brackets ahead of the controller's text, e.g. caption "P" and value "_001" give
				// "<P>_001".
				lblExampleValue.Text = "<" + lblFilenamePrefix.Text + ">" + value;
			}
		}

		string IRecordOptionsView.FilenamePrefixErrorInfo
		{
			get
			{
				return errorProvider.GetError( txtFilenamePrefix );
			}
			set
			{
				errorProvider.SetError( txtFilenamePrefix, value );
			}
		}

		string IRecordOptionsView.ImageCountWarningInfo
		{
			get
			{
				return errorProvider.GetError( lblImageCountResult );
			}
			set
			{
				errorProvider.SetError( lblImageCountResult, value );
			}
		}

		SolmetorRecordMode IRecordOptionsView.CurrentRecordMode
		{
			get
			{
				// The first checked of the three watch-cell options wins; when only
				// optDontUseWatchCell is checked, or none are, the result is All.
				var recordMode = SolmetorRecordMode.All;
				if( optRecordNonZeroValues.Checked )
				{
					recordMode = SolmetorRecordMode.Good;
				}
				else if( optRecordZeroOrErrorValues.Checked )
				{
					recordMode = SolmetorRecordMode.Bad;
				}
				else if( optSortOnWatchCellValue.Checked )
				{
					recordMode = SolmetorRecordMode.Sort;
				}
				return recordMode;
			}
			set
			{
				// Any value outside the four listed cases falls back to the same radio button as
				// All.
				switch( value )
				{
					case SolmetorRecordMode.All:
						{
							optDontUseWatchCell.Checked = true;
						}
						break;
					case SolmetorRecordMode.Good:
						{
							optRecordNonZeroValues.Checked = true;
						}
						break;
					case SolmetorRecordMode.Bad:
						{
							optRecordZeroOrErrorValues.Checked = true;
						}
						break;
					case SolmetorRecordMode.Sort:
						{
							optSortOnWatchCellValue.Checked = true;
						}
						break;
					default:
						{
							optDontUseWatchCell.Checked = true;
						}
						break;
				}
			}
		}

		SolmetorColorBitDepth IRecordOptionsView.BitDepth
		{
			get
			{
				return cboBitDepth.GetSelectedValue<SolmetorColorBitDepth> ();
			}
			set
			{
				cboBitDepth.SelectedValue = value;
			}
		}

		void IRecordOptionsView.SetBitDepths( IEnumerable<SolmetorColorBitDepth> depths )
		{
			PopulateDropdown( cboBitDepth, depths );
		}

		bool IRecordOptionsView.BitDepthEnabled
		{
			set
			{
				// Despite the name, this hides or shows the bit-depth label and drop-down instead
				// of enabling them.
				lblBitDepth.Visible = value;
				cboBitDepth.Visible = value;
			}
		}

		string IRecordOptionsView.WatchCellValue
		{
			get
			{
				return lblWatchCellValue.Text;
			}
			set
			{
				lblWatchCellValue.Text = value;
			}
		}

		bool IRecordOptionsView.EnableWatchCellGroupBoxWidgets
		{
			get
			{
				return lblWatchCell.Enabled;
			}
			set
			{
				btnSelectCell.Enabled = value;
				lblWatchCellValue.Enabled = value;
				lblWatchCell.Enabled = value;
				// On enabling, text that does not parse as a cell location is replaced with "A0";
				// disabling leaves the text as it is.
				if( lblWatchCellValue.Enabled )
				{
					SolmetorCellLocation watchCellValidator = SolmetorCellLocation.TryParse( lblWatchCellValue.Text );
					if( !watchCellValidator.IsValid )
					{
						lblWatchCellValue.Text = "A0";
					}
				}
			}
		}

		bool IRecordOptionsView.EnableClearRecordFolder
		{
			get
			{
				return btnClearRecordFolder.Enabled;
			}
			set
			{
				btnClearRecordFolder.Enabled = value;
			}
		}

		bool IRecordOptionsView.EnableClearGoodBadFolders
		{
			get
			{
				return btnClearGoodBadFolders.Enabled;
			}
			set
			{
				btnClearGoodBadFolders.Enabled = value;
			}
		}

		bool IRecordOptionsView.ImageResolutionEnabled
		{
			get
			{
				return cboImageResolution.Enabled;
			}
			set
			{
				cboImageResolution.Enabled = value;
			}
		}

		bool IRecordOptionsView.SelectCellEnabled
		{
			set
			{
				btnSelectCell.Enabled = value;
			}
		}

		string IRecordOptionsView.RecordFolderErrorInfo
		{
			get
			{
				return errorProvider.GetError( txtRecordFolder );
			}
			set
			{
				errorProvider.SetError( txtRecordFolder, value );
			}
		}

		void IRecordOptionsView.SetIsRecordDataValid( bool isValid )
		{
			// Only one half of the combined state is stored; the event decision is deferred to
			// FireOnDataValidChangedAsync.
			mRecordDataValid = isValid;
			FireOnDataValidChangedAsync();
		}

		string IPlaybackOptionsView.PlaybackFolder
		{
			get
			{
				return cboPlaybackFolder.Text;
			}
			set
			{
				cboPlaybackFolder.Text = value;
			}
		}

		string[] IPlaybackOptionsView.PlaybackFolderList
		{
			set
			{
				// Replaces the whole list; the text box part is left alone and set separately
				// through PlaybackFolder.
				cboPlaybackFolder.Items.SafeClear();
				cboPlaybackFolder.Items.AddRange( value );
			}
		}

		double IPlaybackOptionsView.PlaybackTimeDelay
		{
			get
			{
				return (double) numTimeDelay.Value;
			}
			set
			{
				numTimeDelay.Value = (decimal) value;
			}
		}

		int IPlaybackOptionsView.PlaybackImageCount
		{
			get
			{
				return mPlaybackImageCount;
			}
			set
			{
				mPlaybackImageCount = value;
				lblPlaybackImageCountResult.Text = mPlaybackImageCount.ToString();
			}
		}

		bool IPlaybackOptionsView.UsePlaybackContinuousMode
		{
			get
			{
				return optPlaybackContinuous.Checked;
			}
			set
			{
				// Passing false checks the single-pass button, so one of the two modes is always
				// selected after a write.
				if( value )
				{
					optPlaybackContinuous.Checked = true;
				}
				else
				{
					optPlaybackSinglePass.Checked = true;
				}
			}
		}

		string IPlaybackOptionsView.PlaybackFolderErrorInfo
		{
			get
			{
				return errorProvider.GetError( cboPlaybackFolder );
			}
			set
			{
				errorProvider.SetError( cboPlaybackFolder, value );
			}
		}

		void IPlaybackOptionsView.SetIsPlaybackDataValid( bool isValid )
		{
			mPlaybackDataValid = isValid;
			FireOnDataValidChangedAsync();
		}

		ResizeRequest IRequestResize.GetResizeRequest()
		{
			// The width change is the preferred size of the image-count row minus its current
			// size, e.g. 420x30 minus 380x30 gives 40x0, so the row can show its buttons without
			// clipping.
			return ResizeRequest.RequestWidthChange( pnlRecordImageCount.PreferredSize - pnlRecordImageCount.Size, false );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The folder dialogs were created without the components container, so they are
				// disposed here by hand; the error provider was created with it and is released by
				// components.Dispose.
				if( folderBrowserDialogRecord != null ) folderBrowserDialogRecord.Dispose();
				if( folderBrowserDialogPlayback != null ) folderBrowserDialogPlayback.Dispose();
				if( components != null ) components.Dispose();
				mTabIndex.Clear();
			}
			base.Dispose( disposing );
		}

		#region Package Protected Methods

		internal void SetCurrentTab( RecordPlaybackTabIndex value )
		{
			// The handler is detached around the assignment so selecting a tab from code never
			// calls OnTabChanged. A value not in mTabIndex yields a default pair whose Key is
			// null.
			tabRecordPlayback.SelectedPageChanged -= tabRecordPlayback_SelectedPageChanged;
			tabRecordPlayback.SelectedPage = mTabIndex.FirstOrDefault( i => i.Value == value ).Key;
			tabRecordPlayback.SelectedPageChanged += tabRecordPlayback_SelectedPageChanged;
		}

		/// <summary>
		/// The controller alone decides whether OK may proceed; this control adds nothing to the
		/// result.
		/// </summary>
		public bool OnOK()
		{
			return mController.OnOK();
		}

		#endregion

		#region Event Handling

		public event ControlDataValidEventHandler DataValidChange;

		protected virtual void OnDataValidChange( ControlDataValidEventArgs e )
		{
			if( DataValidChange != null )
			{
				DataValidChange( this, e );
			}
		}

		#endregion

		#region Private Member Functions
		/// <summary>
		/// Each call takes a new id, yields to let other reports queue, then only the call whose id
		/// is still the latest reads both flags. Example: record then playback reports in one pass
		/// take ids 1 and 2; call 1 finds 2 after the yield and stops, and call 2 raises at most
		/// one event carrying the combined value.
		/// </summary>
		private async void FireOnDataValidChangedAsync()
		{
			// to handle the multithread purpose we need to add int32 with id number to prevent a race condition.
			var id = ++mDataValidChangedId;

			await Task.Yield();

			bool isValid = mRecordDataValid && mPlaybackDataValid;

			if( id == mDataValidChangedId )
			{
				try
				{
					// The event is raised only when the combined value differs from the last one
					// sent, and mDataValid is updated in finally so a throwing handler does not
					// cause the same value to be sent again.
					if( !mDataValid.Equals( isValid ) )
					{
						var args = new ControlDataValidEventArgs( isValid );
						OnDataValidChange( args );
					}
				}
				catch( Exception ex )
				{
					ExceptionHelper.LogAndDebug( ex, null );
				}
				finally
				{
					mDataValid = isValid;
				}
			}
		}

		private void AutoSizePlaybackMode()
		{
			Cognex.InSight.Controls.UI.RadioButton[] buttons = { optPlaybackContinuous, optPlaybackSinglePass };
			// The group is only ever widened, never narrowed, e.g. buttons 90 and 110 wide give
			// 122, which changes nothing if the group is already 130 wide.
			int maxWidth = buttons.Max( o => o.Width ) + 12;     // magic
			if( maxWidth > grpPlaybackMode.Width )
			{
				pnlPlayback.SuspendLayout();
				grpPlaybackMode.Width = maxWidth;
				pnlPlayback.ResumeLayout( true );
			}
		}

		private void AutoSizeButtons()
		{
			// Column 2 of the bottom row holds Restore Defaults; its column is set to the measured
			// width plus 2 once the control loads.
			var width = pnlRecordPlayback.DetermineColumnSize( 2, btnRestoreDefaults );
			pnlRecordPlayback.ChangeColumnSize( 2, width + 2 );
		}

		private RadListDataItem CreateItem<T>( T value )
		{
			// Display text comes from RecordPlaybackHelper and the value itself is stored as the
			// item's value, which the typed GetSelectedValue reads back.
			return new RadListDataItem( RecordPlaybackHelper.GetText( value ), value );
		}

		private void PopulateDropdown<T>( DropDownList cbo, IEnumerable<T> values, PositionChangedEventHandler selectedIndexChanged = null )
		{
			if( selectedIndexChanged != null )
			{
				cbo.SelectedIndexChanged -= selectedIndexChanged;
			}

			cbo.Items.SafeClear();
			// The values are enumerated exactly once by ToArray; any earlier selection is not
			// restored after the refill.
			cbo.Items.AddRange( values.Select( CreateItem ).ToArray() );

			if( selectedIndexChanged != null )
			{
				cbo.SelectedIndexChanged += selectedIndexChanged;
			}
		}
		#endregion

		#region Event Handlers

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );

			AutoSizeButtons();
		}

		private void txtRecordFolder_TextChanged( object sender, EventArgs e )
		{
			// Every change of the text, typed, pasted or set from code, is sent to the controller.
			mController.OnRecordFolderChanged( txtRecordFolder.Text );
		}

		private void txtPlaybackFolder_TextChanged( object sender, EventArgs e )
		{
			mController.OnPlaybackFolderTextChanged( cboPlaybackFolder.Text );
		}

		private void btnRecordBrowse_Click( object sender, EventArgs e )
		{
			// The dialog starts at the current folder, and its SelectedPath is written back
			// whatever the dialog result is; a changed path then reaches the controller through
			// the TextChanged handler.
			IRecordPlaybackOptionsView view = this;
			folderBrowserDialogRecord.SelectedPath = view.RecordFolder;
			folderBrowserDialogRecord.ShowDialog();
			view.RecordFolder = folderBrowserDialogRecord.SelectedPath;
		}

		private void btnPlaybackBrowse_Click( object sender, EventArgs e )
		{
			IRecordPlaybackOptionsView view = this;
			folderBrowserDialogPlayback.SelectedPath = view.PlaybackFolder;
			folderBrowserDialogPlayback.ShowDialog();
			view.PlaybackFolder = folderBrowserDialogPlayback.SelectedPath;
		}

		private void btnSelectCell_Click( object sender, EventArgs e )
		{
			ISelectFormatBufferView bufferView = null;
			// With a view type set, its parameterless constructor of any visibility is invoked
			// through reflection and the new view is passed to the controller; otherwise the
			// current cell location is passed.
			if( mSelectFormatBufferViewType != null )
			{
				const BindingFlags bindingFlags =
					BindingFlags.Instance |
					BindingFlags.Public |
					BindingFlags.NonPublic;

				var constructor = mSelectFormatBufferViewType.GetConstructor( bindingFlags, null, Type.EmptyTypes, null );

				bufferView = constructor.Invoke( null ) as ISelectFormatBufferView;
				mController.OnSelectWatchCell( bufferView );
			}
			else
			{
				// Empty text is replaced with "A0" on the label too, while invalid text only falls
				// back to "A0" for the value sent to the controller and stays on the label.
				if( lblWatchCellValue.Text.Length == 0 )
				{
					lblWatchCellValue.Text = "A0";
				}

				var watchCell = new SolmetorCellLocation( lblWatchCellValue.Text );
				if( !watchCell.IsValid )
				{
					watchCell = new SolmetorCellLocation( "A0" );
				}

				mController.OnSelectWatchCell( watchCell );
			}
		}

		private void btnRestoreDefaults_Click( object sender, EventArgs e )
		{
			mController.OnRestoreDefaults();
		}

		private void cboFilenameFormat_SelectedIndexChanged( object sender, EventArgs e )
		{
			mController.OnFilenameFormatChanged();
		}

		private void optDontUseWatchCell_CheckedChanged( object sender, EventArgs e )
		{
			// CheckedChanged fires both for the button being cleared and the one being set;
			// checking Checked means the controller is told once per selection.
			if( optDontUseWatchCell.Checked )
			{
				mController.OnDontUseWatchCellOptionSelected();
			}
		}

		private void optRecordNonZeroValues_CheckedChanged( object sender, EventArgs e )
		{
			if( optRecordNonZeroValues.Checked )
			{
				// All three watch-cell options share one controller callback; the controller
				// learns which one through CurrentRecordMode.
				mController.OnUseWatchCellOptionSelected();
			}
		}

		private void optRecordZeroOrErrorValues_CheckedChanged( object sender, EventArgs e )
		{
			if( optRecordZeroOrErrorValues.Checked )
			{
				mController.OnUseWatchCellOptionSelected();
			}
		}

		private void optSortOnWatchCellValue_CheckedChanged( object sender, EventArgs e )
		{
			if( optSortOnWatchCellValue.Checked )
			{
				mController.OnUseWatchCellOptionSelected();
			}
		}

		private void numMaxImages_TextChanged( object sender, EventArgs e )
		{
			mController.OnNumMaxImagesValueChanged();
		}

		private void numTimeDelay_LostFocus( object sender, EventArgs e )
		{
		}

		private void txtRecordFolder_KeyPress( object sender, KeyPressEventArgs e )
		{
			// After the general folder-path check, ':' and '\' are let through even if it rejected
			// them, so drive letters and separators can be typed.
			CommonControlSupport.ValidateKeyPressForFolderPath( e );

			if( e.KeyChar.Equals( ':' ) || e.KeyChar.Equals( '\\' ) )
			{
				if( e.Handled )
				{
					e.Handled = false;
				}
			}
		}

		private void txtPlaybackFolder_KeyPress( object sender, KeyPressEventArgs e )
		{
			CommonControlSupport.ValidateKeyPressForFolderPath( e );

			// Same rule as the record folder: the two path characters are let through after the
			// general check.
			if( e.KeyChar.Equals( ':' ) || e.KeyChar.Equals( '\\' ) )
			{
				if( e.Handled )
				{
					e.Handled = false;
				}
			}
		}

		private void txtRecordFolder_KeyDown( object sender, KeyEventArgs e )
		{
			// Handled is forced back to false after the cut/copy/paste check so the key still
			// reaches the text box.
			CommonControlSupport.ValidateKeyDownForCutCopyPaste( txtRecordFolder, e );

			e.Handled = false;
		}

		private void txtPlaybackFolder_KeyDown( object sender, KeyEventArgs e )
		{
			// As for the record folder, the key is always passed on to the drop-down after the
			// check.
			CommonControlSupport.ValidateKeyDownForCutCopyPaste( cboPlaybackFolder, e );

			e.Handled = false;
		}

		private void btnClearRecordFolder_Click( object sender, EventArgs e )
		{
			mController.OnClearRecordFolder();
		}

		private void btnClearGoodBadFolders_Click( object sender, EventArgs e )
		{
			mController.OnClearGoodBadFolders();
		}

		private void tabRecordPlayback_SelectedPageChanged( object sender, EventArgs e )
		{
			// Reached only by user tab changes, since SetCurrentTab detaches this handler around
			// its own changes.
			mController.OnTabChanged();
		}

		private void tabPlayback_VisibleChanged( object sender, EventArgs e )
		{
			try
			{
				// The handler detaches itself only after sizing succeeds, so sizing runs once; if
				// it throws, the handler stays attached and tries again on the next visibility
				// change.
				this.AutoSizePlaybackMode();
				tabPlayback.VisibleChanged -= tabPlayback_VisibleChanged;
			}
			catch( Exception ex )
			{
				ExceptionHelper.Log( ex );
			}
		}

		private void cboFileType_SelectedIndexChanged( object sender, EventArgs e )
		{
			mController.OnFilenameTypeChanged();
		}

		private void txtFilenamePrefix_TextChanged( object sender, EventArgs e )
		{
			mController.OnFilenamePrefixChanged( txtFilenamePrefix.Text );
		}

		private void txtFilenamePrefix_KeyDown( object sender, KeyEventArgs e )
		{
			// Unlike the folder handlers, Handled is left as the check sets it, so the check can
			// block a key here.
			CommonControlSupport.ValidateKeyDownForCutCopyPaste( txtFilenamePrefix, e );
		}

		private void txtFilenamePrefix_KeyPress( object sender, KeyPressEventArgs e )
		{
			CommonControlSupport.ValidateKeyPressForFileString( e );
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Builds the nested layout panels and wires the control event handlers. numMaxImages runs
		/// from 1 to 10000 in steps of 10, starting at 1; numTimeDelay steps by 0.1 up to 60. The
		/// error provider belongs to components, while the two folder dialogs do not.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( RecordPlaybackOptionsControl ) );
			this.tabRecordPlayback = new Cognex.InSight.Controls.UI.TabControl();
			this.tabRecord = new Telerik.WinControls.UI.RadPageViewPage();
			this.pnlRecord = new System.Windows.Forms.TableLayoutPanel();
			this.grpRecordFolder = new Cognex.InSight.Controls.UI.GroupBox();
			this.pnlRecordFolder = new System.Windows.Forms.TableLayoutPanel();
			this.pnlRecordFolderValue = new System.Windows.Forms.TableLayoutPanel();
			this.btnRecordBrowse = new Cognex.InSight.Controls.UI.Button();
			this.txtRecordFolder = new System.Windows.Forms.TextBox();
			this.pnlRecordImageCount = new System.Windows.Forms.TableLayoutPanel();
			this.lblImageCountResult = new System.Windows.Forms.Label();
			this.btnClearRecordFolder = new Cognex.InSight.Controls.UI.Button();
			this.lblImageCount = new System.Windows.Forms.Label();
			this.btnClearGoodBadFolders = new Cognex.InSight.Controls.UI.Button();
			this.pnlImages = new System.Windows.Forms.TableLayoutPanel();
			this.grpMisc = new Cognex.InSight.Controls.UI.GroupBox();
			this.pnlMisc = new System.Windows.Forms.TableLayoutPanel();
			this.cboImageResolution = new Cognex.InSight.Controls.UI.DropDownList();
			this.numMaxImages = new Cognex.InSight.Controls.UI.NumericEdit();
			this.lblMaxImages = new System.Windows.Forms.Label();
			this.lblImageResolution = new System.Windows.Forms.Label();
			this.lblBitDepth = new System.Windows.Forms.Label();
			this.cboBitDepth = new Cognex.InSight.Controls.UI.DropDownList();
			this.grpFilenameFormat = new Cognex.InSight.Controls.UI.GroupBox();
			this.pnlFilenameFormat = new System.Windows.Forms.TableLayoutPanel();
			this.lblExampleValue = new System.Windows.Forms.Label();
			this.lblFilenamePrefix = new System.Windows.Forms.Label();
			this.cboFileType = new Cognex.InSight.Controls.UI.DropDownList();
			this.txtFilenamePrefix = new System.Windows.Forms.TextBox();
			this.cboFilenameFormat = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblExample = new System.Windows.Forms.Label();
			this.lblFilenameFormat = new System.Windows.Forms.Label();
			this.lblFileType = new System.Windows.Forms.Label();
			this.pnlWatchCell = new System.Windows.Forms.TableLayoutPanel();
			this.grpRecordOnCellState = new Cognex.InSight.Controls.UI.GroupBox();
			this.pnlRecordOnCellState = new System.Windows.Forms.TableLayoutPanel();
			this.optDontUseWatchCell = new Cognex.InSight.Controls.UI.RadioButton();
			this.optSortOnWatchCellValue = new Cognex.InSight.Controls.UI.RadioButton();
			this.optRecordNonZeroValues = new Cognex.InSight.Controls.UI.RadioButton();
			this.optRecordZeroOrErrorValues = new Cognex.InSight.Controls.UI.RadioButton();
			this.pnlSelectWatchCell = new System.Windows.Forms.TableLayoutPanel();
			this.btnSelectCell = new Cognex.InSight.Controls.UI.Button();
			this.lblWatchCell = new System.Windows.Forms.Label();
			this.lblWatchCellValue = new System.Windows.Forms.Label();
			this.tabPlayback = new Telerik.WinControls.UI.RadPageViewPage();
			this.pnlPlayback = new System.Windows.Forms.TableLayoutPanel();
			this.grpPlaybackFolder = new Cognex.InSight.Controls.UI.GroupBox();
			this.pnlPlaybackFolder = new System.Windows.Forms.TableLayoutPanel();
			this.pnlPlaybackFolderValue = new System.Windows.Forms.TableLayoutPanel();
			this.cboPlaybackFolder = new Cognex.InSight.Controls.UI.DropDownList();
			this.btnPlaybackBrowse = new Cognex.InSight.Controls.UI.Button();
			this.pnlPlaybackImageCount = new System.Windows.Forms.TableLayoutPanel();
			this.lblPlaybackImageCountResult = new System.Windows.Forms.Label();
			this.lblPlaybackImageCount = new System.Windows.Forms.Label();
			this.grpPlaybackMode = new Cognex.InSight.Controls.UI.GroupBox();
			this.optPlaybackSinglePass = new Cognex.InSight.Controls.UI.RadioButton();
			this.optPlaybackContinuous = new Cognex.InSight.Controls.UI.RadioButton();
			this.pnlTimeDelay = new System.Windows.Forms.TableLayoutPanel();
			this.lblTimeDelay = new System.Windows.Forms.Label();
			this.lblSeconds = new System.Windows.Forms.Label();
			this.numTimeDelay = new Cognex.InSight.Controls.UI.NumericEdit();
			this.chkAlwaysShow = new Cognex.InSight.Controls.UI.CheckBox();
			this.btnRestoreDefaults = new Cognex.InSight.Controls.UI.Button();
			this.folderBrowserDialogRecord = new System.Windows.Forms.FolderBrowserDialog();
			this.folderBrowserDialogPlayback = new System.Windows.Forms.FolderBrowserDialog();
			this.errorProvider = new System.Windows.Forms.ErrorProvider( this.components );
			this.pnlRecordPlayback = new System.Windows.Forms.TableLayoutPanel();
			( (System.ComponentModel.ISupportInitialize) ( this.tabRecordPlayback ) ).BeginInit();
			this.tabRecordPlayback.SuspendLayout();
			this.tabRecord.SuspendLayout();
			this.pnlRecord.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.grpRecordFolder ) ).BeginInit();
			this.grpRecordFolder.SuspendLayout();
			this.pnlRecordFolder.SuspendLayout();
			this.pnlRecordFolderValue.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.btnRecordBrowse ) ).BeginInit();
			this.pnlRecordImageCount.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.btnClearRecordFolder ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.btnClearGoodBadFolders ) ).BeginInit();
			this.pnlImages.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.grpMisc ) ).BeginInit();
			this.grpMisc.SuspendLayout();
			this.pnlMisc.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.cboImageResolution ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.numMaxImages ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.cboBitDepth ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.grpFilenameFormat ) ).BeginInit();
			this.grpFilenameFormat.SuspendLayout();
			this.pnlFilenameFormat.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.cboFileType ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.cboFilenameFormat ) ).BeginInit();
			this.pnlWatchCell.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.grpRecordOnCellState ) ).BeginInit();
			this.grpRecordOnCellState.SuspendLayout();
			this.pnlRecordOnCellState.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.optDontUseWatchCell ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.optSortOnWatchCellValue ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.optRecordNonZeroValues ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.optRecordZeroOrErrorValues ) ).BeginInit();
			this.pnlSelectWatchCell.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.btnSelectCell ) ).BeginInit();
			this.tabPlayback.SuspendLayout();
			this.pnlPlayback.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.grpPlaybackFolder ) ).BeginInit();
			this.grpPlaybackFolder.SuspendLayout();
			this.pnlPlaybackFolder.SuspendLayout();
			this.pnlPlaybackFolderValue.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.cboPlaybackFolder ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.btnPlaybackBrowse ) ).BeginInit();
			this.pnlPlaybackImageCount.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.grpPlaybackMode ) ).BeginInit();
			this.grpPlaybackMode.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.optPlaybackSinglePass ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.optPlaybackContinuous ) ).BeginInit();
			this.pnlTimeDelay.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.numTimeDelay ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.chkAlwaysShow ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.btnRestoreDefaults ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.errorProvider ) ).BeginInit();
			this.pnlRecordPlayback.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabRecordPlayback
			// 
			this.pnlRecordPlayback.SetColumnSpan( this.tabRecordPlayback, 4 );
			this.tabRecordPlayback.Controls.Add( this.tabRecord );
			this.tabRecordPlayback.Controls.Add( this.tabPlayback );
			resources.ApplyResources( this.tabRecordPlayback, "tabRecordPlayback" );
			this.tabRecordPlayback.Name = "tabRecordPlayback";
			this.tabRecordPlayback.RootElement.AccessibleDescription = resources.GetString( "tabRecordPlayback.RootElement.AccessibleDescription" );
			this.tabRecordPlayback.RootElement.AccessibleName = resources.GetString( "tabRecordPlayback.RootElement.AccessibleName" );
			this.tabRecordPlayback.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "tabRecordPlayback.RootElement.Alignment" ) ) );
			this.tabRecordPlayback.RootElement.AngleTransform = ( (float) ( resources.GetObject( "tabRecordPlayback.RootElement.AngleTransform" ) ) );
			this.tabRecordPlayback.RootElement.FlipText = ( (bool) ( resources.GetObject( "tabRecordPlayback.RootElement.FlipText" ) ) );
			this.tabRecordPlayback.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "tabRecordPlayback.RootElement.Margin" ) ) );
			this.tabRecordPlayback.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "tabRecordPlayback.RootElement.Padding" ) ) );
			this.tabRecordPlayback.RootElement.Text = resources.GetString( "tabRecordPlayback.RootElement.Text" );
			this.tabRecordPlayback.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "tabRecordPlayback.RootElement.TextOrientation" ) ) );
			this.tabRecordPlayback.SelectedPage = this.tabRecord;
			this.tabRecordPlayback.StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
			this.tabRecordPlayback.SelectedPageChanged += new System.EventHandler( this.tabRecordPlayback_SelectedPageChanged );
			// 
			// tabRecord
			// 
			this.tabRecord.Controls.Add( this.pnlRecord );
			resources.ApplyResources( this.tabRecord, "tabRecord" );
			this.tabRecord.Name = "tabRecord";
			// 
			// pnlRecord
			// 
			resources.ApplyResources( this.pnlRecord, "pnlRecord" );
			this.pnlRecord.Controls.Add( this.grpRecordFolder, 0, 0 );
			this.pnlRecord.Controls.Add( this.pnlImages, 0, 1 );
			this.pnlRecord.Controls.Add( this.pnlWatchCell, 1, 1 );
			this.pnlRecord.Name = "pnlRecord";
			// 
			// grpRecordFolder
			// 
			this.grpRecordFolder.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.pnlRecord.SetColumnSpan( this.grpRecordFolder, 2 );
			this.grpRecordFolder.Controls.Add( this.pnlRecordFolder );
			resources.ApplyResources( this.grpRecordFolder, "grpRecordFolder" );
			this.grpRecordFolder.Name = "grpRecordFolder";
			this.grpRecordFolder.RootElement.AccessibleDescription = resources.GetString( "grpRecordFolder.RootElement.AccessibleDescription" );
			this.grpRecordFolder.RootElement.AccessibleName = resources.GetString( "grpRecordFolder.RootElement.AccessibleName" );
			this.grpRecordFolder.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "grpRecordFolder.RootElement.Alignment" ) ) );
			this.grpRecordFolder.RootElement.AngleTransform = ( (float) ( resources.GetObject( "grpRecordFolder.RootElement.AngleTransform" ) ) );
			this.grpRecordFolder.RootElement.FlipText = ( (bool) ( resources.GetObject( "grpRecordFolder.RootElement.FlipText" ) ) );
			this.grpRecordFolder.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "grpRecordFolder.RootElement.Margin" ) ) );
			this.grpRecordFolder.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "grpRecordFolder.RootElement.Padding" ) ) );
			this.grpRecordFolder.RootElement.Text = resources.GetString( "grpRecordFolder.RootElement.Text" );
			this.grpRecordFolder.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "grpRecordFolder.RootElement.TextOrientation" ) ) );
			this.grpRecordFolder.TabStop = false;
			// 
			// pnlRecordFolder
			// 
			resources.ApplyResources( this.pnlRecordFolder, "pnlRecordFolder" );
			this.pnlRecordFolder.Controls.Add( this.pnlRecordFolderValue, 0, 0 );
			this.pnlRecordFolder.Controls.Add( this.pnlRecordImageCount, 0, 1 );
			this.pnlRecordFolder.Name = "pnlRecordFolder";
			// 
			// pnlRecordFolderValue
			// 
			resources.ApplyResources( this.pnlRecordFolderValue, "pnlRecordFolderValue" );
			this.pnlRecordFolderValue.Controls.Add( this.btnRecordBrowse, 2, 0 );
			this.pnlRecordFolderValue.Controls.Add( this.txtRecordFolder, 0, 0 );
			this.pnlRecordFolderValue.Name = "pnlRecordFolderValue";
			// 
			// btnRecordBrowse
			// 
			resources.ApplyResources( this.btnRecordBrowse, "btnRecordBrowse" );
			this.btnRecordBrowse.Name = "btnRecordBrowse";
			this.btnRecordBrowse.RootElement.AccessibleDescription = resources.GetString( "btnRecordBrowse.RootElement.AccessibleDescription" );
			this.btnRecordBrowse.RootElement.AccessibleName = resources.GetString( "btnRecordBrowse.RootElement.AccessibleName" );
			this.btnRecordBrowse.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "btnRecordBrowse.RootElement.Alignment" ) ) );
			this.btnRecordBrowse.RootElement.AngleTransform = ( (float) ( resources.GetObject( "btnRecordBrowse.RootElement.AngleTransform" ) ) );
			this.btnRecordBrowse.RootElement.FlipText = ( (bool) ( resources.GetObject( "btnRecordBrowse.RootElement.FlipText" ) ) );
			this.btnRecordBrowse.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "btnRecordBrowse.RootElement.Margin" ) ) );
			this.btnRecordBrowse.RootElement.MinSize = new System.Drawing.Size( 24, 24 );
			this.btnRecordBrowse.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "btnRecordBrowse.RootElement.Padding" ) ) );
			this.btnRecordBrowse.RootElement.Text = resources.GetString( "btnRecordBrowse.RootElement.Text" );
			this.btnRecordBrowse.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "btnRecordBrowse.RootElement.TextOrientation" ) ) );
			this.btnRecordBrowse.Click += new System.EventHandler( this.btnRecordBrowse_Click );
			// 
			// txtRecordFolder
			// 
			resources.ApplyResources( this.txtRecordFolder, "txtRecordFolder" );
			this.txtRecordFolder.Name = "txtRecordFolder";
			this.txtRecordFolder.TextChanged += new System.EventHandler( this.txtRecordFolder_TextChanged );
			this.txtRecordFolder.KeyDown += new System.Windows.Forms.KeyEventHandler( this.txtRecordFolder_KeyDown );
			this.txtRecordFolder.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtRecordFolder_KeyPress );
			// 
			// pnlRecordImageCount
			// 
			resources.ApplyResources( this.pnlRecordImageCount, "pnlRecordImageCount" );
			this.pnlRecordImageCount.Controls.Add( this.lblImageCountResult, 2, 0 );
			this.pnlRecordImageCount.Controls.Add( this.btnClearRecordFolder, 4, 0 );
			this.pnlRecordImageCount.Controls.Add( this.lblImageCount, 0, 0 );
			this.pnlRecordImageCount.Controls.Add( this.btnClearGoodBadFolders, 5, 0 );
			this.pnlRecordImageCount.Name = "pnlRecordImageCount";
			// 
			// lblImageCountResult
			// 
			resources.ApplyResources( this.lblImageCountResult, "lblImageCountResult" );
			this.lblImageCountResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblImageCountResult.Name = "lblImageCountResult";
			// 
			// btnClearRecordFolder
			// 
			resources.ApplyResources( this.btnClearRecordFolder, "btnClearRecordFolder" );
			this.btnClearRecordFolder.Name = "btnClearRecordFolder";
			this.btnClearRecordFolder.RootElement.AccessibleDescription = resources.GetString( "btnClearRecordFolder.RootElement.AccessibleDescription" );
			this.btnClearRecordFolder.RootElement.AccessibleName = resources.GetString( "btnClearRecordFolder.RootElement.AccessibleName" );
			this.btnClearRecordFolder.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "btnClearRecordFolder.RootElement.Alignment" ) ) );
			this.btnClearRecordFolder.RootElement.AngleTransform = ( (float) ( resources.GetObject( "btnClearRecordFolder.RootElement.AngleTransform" ) ) );
			this.btnClearRecordFolder.RootElement.FlipText = ( (bool) ( resources.GetObject( "btnClearRecordFolder.RootElement.FlipText" ) ) );
			this.btnClearRecordFolder.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "btnClearRecordFolder.RootElement.Margin" ) ) );
			this.btnClearRecordFolder.RootElement.MinSize = new System.Drawing.Size( 74, 24 );
			this.btnClearRecordFolder.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "btnClearRecordFolder.RootElement.Padding" ) ) );
			this.btnClearRecordFolder.RootElement.Text = resources.GetString( "btnClearRecordFolder.RootElement.Text" );
			this.btnClearRecordFolder.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "btnClearRecordFolder.RootElement.TextOrientation" ) ) );
			this.btnClearRecordFolder.Click += new System.EventHandler( this.btnClearRecordFolder_Click );
			// 
			// lblImageCount
			// 
			resources.ApplyResources( this.lblImageCount, "lblImageCount" );
			this.lblImageCount.Name = "lblImageCount";
			// 
			// btnClearGoodBadFolders
			// 
			resources.ApplyResources( this.btnClearGoodBadFolders, "btnClearGoodBadFolders" );
			this.btnClearGoodBadFolders.Name = "btnClearGoodBadFolders";
			this.btnClearGoodBadFolders.RootElement.AccessibleDescription = resources.GetString( "btnClearGoodBadFolders.RootElement.AccessibleDescription" );
			this.btnClearGoodBadFolders.RootElement.AccessibleName = resources.GetString( "btnClearGoodBadFolders.RootElement.AccessibleName" );
			this.btnClearGoodBadFolders.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "btnClearGoodBadFolders.RootElement.Alignment" ) ) );
			this.btnClearGoodBadFolders.RootElement.AngleTransform = ( (float) ( resources.GetObject( "btnClearGoodBadFolders.RootElement.AngleTransform" ) ) );
			this.btnClearGoodBadFolders.RootElement.FlipText = ( (bool) ( resources.GetObject( "btnClearGoodBadFolders.RootElement.FlipText" ) ) );
			this.btnClearGoodBadFolders.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "btnClearGoodBadFolders.RootElement.Margin" ) ) );
			this.btnClearGoodBadFolders.RootElement.MinSize = new System.Drawing.Size( 74, 24 );
			this.btnClearGoodBadFolders.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "btnClearGoodBadFolders.RootElement.Padding" ) ) );
			this.btnClearGoodBadFolders.RootElement.Text = resources.GetString( "btnClearGoodBadFolders.RootElement.Text" );
			this.btnClearGoodBadFolders.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "btnClearGoodBadFolders.RootElement.TextOrientation" ) ) );
			this.btnClearGoodBadFolders.Click += new System.EventHandler( this.btnClearGoodBadFolders_Click );
			// 
			// pnlImages
			// 
			resources.ApplyResources( this.pnlImages, "pnlImages" );
			this.pnlImages.Controls.Add( this.grpMisc, 0, 2 );
			this.pnlImages.Controls.Add( this.grpFilenameFormat, 0, 1 );
			this.pnlImages.Name = "pnlImages";
			// 
			// grpMisc
			// 
			this.grpMisc.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpMisc.Controls.Add( this.pnlMisc );
			resources.ApplyResources( this.grpMisc, "grpMisc" );
			this.grpMisc.Name = "grpMisc";
			this.grpMisc.RootElement.AccessibleDescription = resources.GetString( "grpMisc.RootElement.AccessibleDescription" );
			this.grpMisc.RootElement.AccessibleName = resources.GetString( "grpMisc.RootElement.AccessibleName" );
			this.grpMisc.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "grpMisc.RootElement.Alignment" ) ) );
			this.grpMisc.RootElement.AngleTransform = ( (float) ( resources.GetObject( "grpMisc.RootElement.AngleTransform" ) ) );
			this.grpMisc.RootElement.FlipText = ( (bool) ( resources.GetObject( "grpMisc.RootElement.FlipText" ) ) );
			this.grpMisc.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "grpMisc.RootElement.Margin" ) ) );
			this.grpMisc.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "grpMisc.RootElement.Padding" ) ) );
			this.grpMisc.RootElement.Text = resources.GetString( "grpMisc.RootElement.Text" );
			this.grpMisc.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "grpMisc.RootElement.TextOrientation" ) ) );
			this.grpMisc.TabStop = false;
			// 
			// pnlMisc
			// 
			resources.ApplyResources( this.pnlMisc, "pnlMisc" );
			this.pnlMisc.Controls.Add( this.cboImageResolution, 2, 2 );
			this.pnlMisc.Controls.Add( this.numMaxImages, 2, 1 );
			this.pnlMisc.Controls.Add( this.lblMaxImages, 0, 1 );
			this.pnlMisc.Controls.Add( this.lblImageResolution, 0, 2 );
			this.pnlMisc.Controls.Add( this.lblBitDepth, 0, 3 );
			this.pnlMisc.Controls.Add( this.cboBitDepth, 2, 3 );
			this.pnlMisc.Name = "pnlMisc";
			// 
			// cboImageResolution
			// 
			resources.ApplyResources( this.cboImageResolution, "cboImageResolution" );
			this.cboImageResolution.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboImageResolution.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboImageResolution.Name = "cboImageResolution";
			this.cboImageResolution.RootElement.AccessibleDescription = resources.GetString( "cboImageResolution.RootElement.AccessibleDescription" );
			this.cboImageResolution.RootElement.AccessibleName = resources.GetString( "cboImageResolution.RootElement.AccessibleName" );
			this.cboImageResolution.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "cboImageResolution.RootElement.Alignment" ) ) );
			this.cboImageResolution.RootElement.AngleTransform = ( (float) ( resources.GetObject( "cboImageResolution.RootElement.AngleTransform" ) ) );
			this.cboImageResolution.RootElement.FlipText = ( (bool) ( resources.GetObject( "cboImageResolution.RootElement.FlipText" ) ) );
			this.cboImageResolution.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "cboImageResolution.RootElement.Margin" ) ) );
			this.cboImageResolution.RootElement.MinSize = new System.Drawing.Size( 60, 20 );
			this.cboImageResolution.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "cboImageResolution.RootElement.Padding" ) ) );
			this.cboImageResolution.RootElement.Text = resources.GetString( "cboImageResolution.RootElement.Text" );
			this.cboImageResolution.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "cboImageResolution.RootElement.TextOrientation" ) ) );
			this.cboImageResolution.SelectedTextValue = null;
			this.cboImageResolution.SuspendSelectionEvents = false;
			// 
			// numMaxImages
			// 
			resources.ApplyResources( this.numMaxImages, "numMaxImages" );
			this.numMaxImages.Increment = new decimal( new int[] { 10, 0, 0, 0 } );
			this.numMaxImages.Maximum = new decimal( new int[] { 10000, 0, 0, 0 } );
			this.numMaxImages.Minimum = new decimal( new int[] { 1, 0, 0, 0 } );
			this.numMaxImages.Name = "numMaxImages";
			this.numMaxImages.RootElement.AccessibleDescription = resources.GetString( "numMaxImages.RootElement.AccessibleDescription" );
			this.numMaxImages.RootElement.AccessibleName = resources.GetString( "numMaxImages.RootElement.AccessibleName" );
			this.numMaxImages.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "numMaxImages.RootElement.Alignment" ) ) );
			this.numMaxImages.RootElement.AngleTransform = ( (float) ( resources.GetObject( "numMaxImages.RootElement.AngleTransform" ) ) );
			this.numMaxImages.RootElement.FlipText = ( (bool) ( resources.GetObject( "numMaxImages.RootElement.FlipText" ) ) );
			this.numMaxImages.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "numMaxImages.RootElement.Margin" ) ) );
			this.numMaxImages.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "numMaxImages.RootElement.Padding" ) ) );
			this.numMaxImages.RootElement.Text = resources.GetString( "numMaxImages.RootElement.Text" );
			this.numMaxImages.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "numMaxImages.RootElement.TextOrientation" ) ) );
			this.numMaxImages.TabStop = false;
			this.numMaxImages.Value = new decimal( new int[] { 1, 0, 0, 0 } );
			// 
			// lblMaxImages
			// 
			resources.ApplyResources( this.lblMaxImages, "lblMaxImages" );
			this.lblMaxImages.Name = "lblMaxImages";
			// 
			// lblImageResolution
			// 
			resources.ApplyResources( this.lblImageResolution, "lblImageResolution" );
			this.lblImageResolution.Name = "lblImageResolution";
			// 
			// lblBitDepth
			// 
			resources.ApplyResources( this.lblBitDepth, "lblBitDepth" );
			this.lblBitDepth.Name = "lblBitDepth";
			// 
			// cboBitDepth
			// 
			resources.ApplyResources( this.cboBitDepth, "cboBitDepth" );
			this.cboBitDepth.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboBitDepth.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboBitDepth.Name = "cboBitDepth";
			this.cboBitDepth.RootElement.AccessibleDescription = resources.GetString( "cboBitDepth.RootElement.AccessibleDescription" );
			this.cboBitDepth.RootElement.AccessibleName = resources.GetString( "cboBitDepth.RootElement.AccessibleName" );
			this.cboBitDepth.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "cboBitDepth.RootElement.Alignment" ) ) );
			this.cboBitDepth.RootElement.AngleTransform = ( (float) ( resources.GetObject( "cboBitDepth.RootElement.AngleTransform" ) ) );
			this.cboBitDepth.RootElement.FlipText = ( (bool) ( resources.GetObject( "cboBitDepth.RootElement.FlipText" ) ) );
			this.cboBitDepth.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "cboBitDepth.RootElement.Margin" ) ) );
			this.cboBitDepth.RootElement.MinSize = new System.Drawing.Size( 60, 20 );
			this.cboBitDepth.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "cboBitDepth.RootElement.Padding" ) ) );
			this.cboBitDepth.RootElement.Text = resources.GetString( "cboBitDepth.RootElement.Text" );
			this.cboBitDepth.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "cboBitDepth.RootElement.TextOrientation" ) ) );
			this.cboBitDepth.SelectedTextValue = null;
			this.cboBitDepth.SuspendSelectionEvents = false;
			// 
			// grpFilenameFormat
			// 
			this.grpFilenameFormat.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpFilenameFormat.Controls.Add( this.pnlFilenameFormat );
			resources.ApplyResources( this.grpFilenameFormat, "grpFilenameFormat" );
			this.grpFilenameFormat.Name = "grpFilenameFormat";
			this.grpFilenameFormat.RootElement.AccessibleDescription = resources.GetString( "grpFilenameFormat.RootElement.AccessibleDescription" );
			this.grpFilenameFormat.RootElement.AccessibleName = resources.GetString( "grpFilenameFormat.RootElement.AccessibleName" );
			this.grpFilenameFormat.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "grpFilenameFormat.RootElement.Alignment" ) ) );
			this.grpFilenameFormat.RootElement.AngleTransform = ( (float) ( resources.GetObject( "grpFilenameFormat.RootElement.AngleTransform" ) ) );
			this.grpFilenameFormat.RootElement.FlipText = ( (bool) ( resources.GetObject( "grpFilenameFormat.RootElement.FlipText" ) ) );
			this.grpFilenameFormat.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "grpFilenameFormat.RootElement.Margin" ) ) );
			this.grpFilenameFormat.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "grpFilenameFormat.RootElement.Padding" ) ) );
			this.grpFilenameFormat.RootElement.Text = resources.GetString( "grpFilenameFormat.RootElement.Text" );
			this.grpFilenameFormat.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "grpFilenameFormat.RootElement.TextOrientation" ) ) );
			this.grpFilenameFormat.TabStop = false;
			// 
			// pnlFilenameFormat
			// 
			resources.ApplyResources( this.pnlFilenameFormat, "pnlFilenameFormat" );
			this.pnlFilenameFormat.Controls.Add( this.lblExampleValue, 2, 4 );
			this.pnlFilenameFormat.Controls.Add( this.lblFilenamePrefix, 0, 1 );
			this.pnlFilenameFormat.Controls.Add( this.cboFileType, 2, 3 );
			this.pnlFilenameFormat.Controls.Add( this.txtFilenamePrefix, 2, 1 );
			this.pnlFilenameFormat.Controls.Add( this.cboFilenameFormat, 2, 2 );
			this.pnlFilenameFormat.Controls.Add( this.lblExample, 0, 4 );
			this.pnlFilenameFormat.Controls.Add( this.lblFilenameFormat, 0, 2 );
			this.pnlFilenameFormat.Controls.Add( this.lblFileType, 0, 3 );
			this.pnlFilenameFormat.Name = "pnlFilenameFormat";
			// 
			// lblExampleValue
			// 
			resources.ApplyResources( this.lblExampleValue, "lblExampleValue" );
			this.lblExampleValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblExampleValue.Name = "lblExampleValue";
			// 
			// lblFilenamePrefix
			// 
			resources.ApplyResources( this.lblFilenamePrefix, "lblFilenamePrefix" );
			this.lblFilenamePrefix.Name = "lblFilenamePrefix";
			// 
			// cboFileType
			// 
			resources.ApplyResources( this.cboFileType, "cboFileType" );
			this.cboFileType.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboFileType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboFileType.Name = "cboFileType";
			this.cboFileType.RootElement.AccessibleDescription = resources.GetString( "cboFileType.RootElement.AccessibleDescription" );
			this.cboFileType.RootElement.AccessibleName = resources.GetString( "cboFileType.RootElement.AccessibleName" );
			this.cboFileType.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "cboFileType.RootElement.Alignment" ) ) );
			this.cboFileType.RootElement.AngleTransform = ( (float) ( resources.GetObject( "cboFileType.RootElement.AngleTransform" ) ) );
			this.cboFileType.RootElement.FlipText = ( (bool) ( resources.GetObject( "cboFileType.RootElement.FlipText" ) ) );
			this.cboFileType.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "cboFileType.RootElement.Margin" ) ) );
			this.cboFileType.RootElement.MinSize = new System.Drawing.Size( 60, 20 );
			this.cboFileType.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "cboFileType.RootElement.Padding" ) ) );
			this.cboFileType.RootElement.Text = resources.GetString( "cboFileType.RootElement.Text" );
			this.cboFileType.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "cboFileType.RootElement.TextOrientation" ) ) );
			this.cboFileType.SelectedTextValue = null;
			this.cboFileType.SuspendSelectionEvents = false;
			// 
			// txtFilenamePrefix
			// 
			resources.ApplyResources( this.txtFilenamePrefix, "txtFilenamePrefix" );
			this.txtFilenamePrefix.Name = "txtFilenamePrefix";
			this.txtFilenamePrefix.TextChanged += new System.EventHandler( this.txtFilenamePrefix_TextChanged );
			this.txtFilenamePrefix.KeyDown += new System.Windows.Forms.KeyEventHandler( this.txtFilenamePrefix_KeyDown );
			this.txtFilenamePrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtFilenamePrefix_KeyPress );
			// 
			// cboFilenameFormat
			// 
			resources.ApplyResources( this.cboFilenameFormat, "cboFilenameFormat" );
			this.cboFilenameFormat.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboFilenameFormat.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboFilenameFormat.Name = "cboFilenameFormat";
			this.cboFilenameFormat.RootElement.AccessibleDescription = resources.GetString( "cboFilenameFormat.RootElement.AccessibleDescription" );
			this.cboFilenameFormat.RootElement.AccessibleName = resources.GetString( "cboFilenameFormat.RootElement.AccessibleName" );
			this.cboFilenameFormat.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "cboFilenameFormat.RootElement.Alignment" ) ) );
			this.cboFilenameFormat.RootElement.AngleTransform = ( (float) ( resources.GetObject( "cboFilenameFormat.RootElement.AngleTransform" ) ) );
			this.cboFilenameFormat.RootElement.FlipText = ( (bool) ( resources.GetObject( "cboFilenameFormat.RootElement.FlipText" ) ) );
			this.cboFilenameFormat.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "cboFilenameFormat.RootElement.Margin" ) ) );
			this.cboFilenameFormat.RootElement.MinSize = new System.Drawing.Size( 60, 20 );
			this.cboFilenameFormat.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "cboFilenameFormat.RootElement.Padding" ) ) );
			this.cboFilenameFormat.RootElement.Text = resources.GetString( "cboFilenameFormat.RootElement.Text" );
			this.cboFilenameFormat.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "cboFilenameFormat.RootElement.TextOrientation" ) ) );
			this.cboFilenameFormat.SelectedTextValue = null;
			this.cboFilenameFormat.SuspendSelectionEvents = false;
			// 
			// lblExample
			// 
			resources.ApplyResources( this.lblExample, "lblExample" );
			this.lblExample.Name = "lblExample";
			// 
			// lblFilenameFormat
			// 
			resources.ApplyResources( this.lblFilenameFormat, "lblFilenameFormat" );
			this.lblFilenameFormat.Name = "lblFilenameFormat";
			// 
			// lblFileType
			// 
			resources.ApplyResources( this.lblFileType, "lblFileType" );
			this.lblFileType.Name = "lblFileType";
			// 
			// pnlWatchCell
			// 
			resources.ApplyResources( this.pnlWatchCell, "pnlWatchCell" );
			this.pnlWatchCell.Controls.Add( this.grpRecordOnCellState, 0, 1 );
			this.pnlWatchCell.Name = "pnlWatchCell";
			// 
			// grpRecordOnCellState
			// 
			this.grpRecordOnCellState.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpRecordOnCellState.Controls.Add( this.pnlRecordOnCellState );
			resources.ApplyResources( this.grpRecordOnCellState, "grpRecordOnCellState" );
			this.grpRecordOnCellState.Name = "grpRecordOnCellState";
			this.grpRecordOnCellState.RootElement.AccessibleDescription = resources.GetString( "grpRecordOnCellState.RootElement.AccessibleDescription" );
			this.grpRecordOnCellState.RootElement.AccessibleName = resources.GetString( "grpRecordOnCellState.RootElement.AccessibleName" );
			this.grpRecordOnCellState.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "grpRecordOnCellState.RootElement.Alignment" ) ) );
			this.grpRecordOnCellState.RootElement.AngleTransform = ( (float) ( resources.GetObject( "grpRecordOnCellState.RootElement.AngleTransform" ) ) );
			this.grpRecordOnCellState.RootElement.FlipText = ( (bool) ( resources.GetObject( "grpRecordOnCellState.RootElement.FlipText" ) ) );
			this.grpRecordOnCellState.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "grpRecordOnCellState.RootElement.Margin" ) ) );
			this.grpRecordOnCellState.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "grpRecordOnCellState.RootElement.Padding" ) ) );
			this.grpRecordOnCellState.RootElement.Text = resources.GetString( "grpRecordOnCellState.RootElement.Text" );
			this.grpRecordOnCellState.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "grpRecordOnCellState.RootElement.TextOrientation" ) ) );
			this.grpRecordOnCellState.TabStop = false;
			// 
			// pnlRecordOnCellState
			// 
			resources.ApplyResources( this.pnlRecordOnCellState, "pnlRecordOnCellState" );
			this.pnlRecordOnCellState.Controls.Add( this.optDontUseWatchCell, 0, 1 );
			this.pnlRecordOnCellState.Controls.Add( this.optSortOnWatchCellValue, 0, 4 );
			this.pnlRecordOnCellState.Controls.Add( this.optRecordNonZeroValues, 0, 2 );
			this.pnlRecordOnCellState.Controls.Add( this.optRecordZeroOrErrorValues, 0, 3 );
			this.pnlRecordOnCellState.Controls.Add( this.pnlSelectWatchCell, 0, 6 );
			this.pnlRecordOnCellState.Name = "pnlRecordOnCellState";
			// 
			// optDontUseWatchCell
			// 
			resources.ApplyResources( this.optDontUseWatchCell, "optDontUseWatchCell" );
			this.optDontUseWatchCell.Checked = false;
			this.optDontUseWatchCell.Name = "optDontUseWatchCell";
			this.optDontUseWatchCell.RootElement.AccessibleDescription = resources.GetString( "optDontUseWatchCell.RootElement.AccessibleDescription" );
			this.optDontUseWatchCell.RootElement.AccessibleName = resources.GetString( "optDontUseWatchCell.RootElement.AccessibleName" );
			this.optDontUseWatchCell.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "optDontUseWatchCell.RootElement.Alignment" ) ) );
			this.optDontUseWatchCell.RootElement.AngleTransform = ( (float) ( resources.GetObject( "optDontUseWatchCell.RootElement.AngleTransform" ) ) );
			this.optDontUseWatchCell.RootElement.FlipText = ( (bool) ( resources.GetObject( "optDontUseWatchCell.RootElement.FlipText" ) ) );
			this.optDontUseWatchCell.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "optDontUseWatchCell.RootElement.Margin" ) ) );
			this.optDontUseWatchCell.RootElement.MaxSize = new System.Drawing.Size( 350, 500 );
			this.optDontUseWatchCell.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "optDontUseWatchCell.RootElement.Padding" ) ) );
			this.optDontUseWatchCell.RootElement.Text = resources.GetString( "optDontUseWatchCell.RootElement.Text" );
			this.optDontUseWatchCell.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "optDontUseWatchCell.RootElement.TextOrientation" ) ) );
			this.optDontUseWatchCell.TextWrap = true;
			this.optDontUseWatchCell.CheckedChanged += new System.EventHandler( this.optDontUseWatchCell_CheckedChanged );
			// 
			// optSortOnWatchCellValue
			// 
			resources.ApplyResources( this.optSortOnWatchCellValue, "optSortOnWatchCellValue" );
			this.optSortOnWatchCellValue.Checked = false;
			this.optSortOnWatchCellValue.Name = "optSortOnWatchCellValue";
			this.optSortOnWatchCellValue.RootElement.AccessibleDescription = resources.GetString( "optSortOnWatchCellValue.RootElement.AccessibleDescription" );
			this.optSortOnWatchCellValue.RootElement.AccessibleName = resources.GetString( "optSortOnWatchCellValue.RootElement.AccessibleName" );
			this.optSortOnWatchCellValue.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "optSortOnWatchCellValue.RootElement.Alignment" ) ) );
			this.optSortOnWatchCellValue.RootElement.AngleTransform = ( (float) ( resources.GetObject( "optSortOnWatchCellValue.RootElement.AngleTransform" ) ) );
			this.optSortOnWatchCellValue.RootElement.FlipText = ( (bool) ( resources.GetObject( "optSortOnWatchCellValue.RootElement.FlipText" ) ) );
			this.optSortOnWatchCellValue.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "optSortOnWatchCellValue.RootElement.Margin" ) ) );
			this.optSortOnWatchCellValue.RootElement.MaxSize = new System.Drawing.Size( 350, 500 );
			this.optSortOnWatchCellValue.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "optSortOnWatchCellValue.RootElement.Padding" ) ) );
			this.optSortOnWatchCellValue.RootElement.Text = resources.GetString( "optSortOnWatchCellValue.RootElement.Text" );
			this.optSortOnWatchCellValue.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "optSortOnWatchCellValue.RootElement.TextOrientation" ) ) );
			this.optSortOnWatchCellValue.TextWrap = true;
			this.optSortOnWatchCellValue.CheckedChanged += new System.EventHandler( this.optSortOnWatchCellValue_CheckedChanged );
			// 
			// optRecordNonZeroValues
			// 
			resources.ApplyResources( this.optRecordNonZeroValues, "optRecordNonZeroValues" );
			this.optRecordNonZeroValues.Checked = false;
			this.optRecordNonZeroValues.Name = "optRecordNonZeroValues";
			this.optRecordNonZeroValues.RootElement.AccessibleDescription = resources.GetString( "optRecordNonZeroValues.RootElement.AccessibleDescription" );
			this.optRecordNonZeroValues.RootElement.AccessibleName = resources.GetString( "optRecordNonZeroValues.RootElement.AccessibleName" );
			this.optRecordNonZeroValues.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "optRecordNonZeroValues.RootElement.Alignment" ) ) );
			this.optRecordNonZeroValues.RootElement.AngleTransform = ( (float) ( resources.GetObject( "optRecordNonZeroValues.RootElement.AngleTransform" ) ) );
			this.optRecordNonZeroValues.RootElement.FlipText = ( (bool) ( resources.GetObject( "optRecordNonZeroValues.RootElement.FlipText" ) ) );
			this.optRecordNonZeroValues.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "optRecordNonZeroValues.RootElement.Margin" ) ) );
			this.optRecordNonZeroValues.RootElement.MaxSize = new System.Drawing.Size( 350, 500 );
			this.optRecordNonZeroValues.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "optRecordNonZeroValues.RootElement.Padding" ) ) );
			this.optRecordNonZeroValues.RootElement.Text = resources.GetString( "optRecordNonZeroValues.RootElement.Text" );
			this.optRecordNonZeroValues.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "optRecordNonZeroValues.RootElement.TextOrientation" ) ) );
			this.optRecordNonZeroValues.TextWrap = true;
			this.optRecordNonZeroValues.CheckedChanged += new System.EventHandler( this.optRecordNonZeroValues_CheckedChanged );
			// 
			// optRecordZeroOrErrorValues
			// 
			resources.ApplyResources( this.optRecordZeroOrErrorValues, "optRecordZeroOrErrorValues" );
			this.optRecordZeroOrErrorValues.Checked = false;
			this.optRecordZeroOrErrorValues.Name = "optRecordZeroOrErrorValues";
			this.optRecordZeroOrErrorValues.RootElement.AccessibleDescription = resources.GetString( "optRecordZeroOrErrorValues.RootElement.AccessibleDescription" );
			this.optRecordZeroOrErrorValues.RootElement.AccessibleName = resources.GetString( "optRecordZeroOrErrorValues.RootElement.AccessibleName" );
			this.optRecordZeroOrErrorValues.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "optRecordZeroOrErrorValues.RootElement.Alignment" ) ) );
			this.optRecordZeroOrErrorValues.RootElement.AngleTransform = ( (float) ( resources.GetObject( "optRecordZeroOrErrorValues.RootElement.AngleTransform" ) ) );
			this.optRecordZeroOrErrorValues.RootElement.FlipText = ( (bool) ( resources.GetObject( "optRecordZeroOrErrorValues.RootElement.FlipText" ) ) );
			this.optRecordZeroOrErrorValues.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "optRecordZeroOrErrorValues.RootElement.Margin" ) ) );
			this.optRecordZeroOrErrorValues.RootElement.MaxSize = new System.Drawing.Size( 350, 500 );
			this.optRecordZeroOrErrorValues.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "optRecordZeroOrErrorValues.RootElement.Padding" ) ) );
			this.optRecordZeroOrErrorValues.RootElement.Text = resources.GetString( "optRecordZeroOrErrorValues.RootElement.Text" );
			this.optRecordZeroOrErrorValues.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "optRecordZeroOrErrorValues.RootElement.TextOrientation" ) ) );
			this.optRecordZeroOrErrorValues.TextWrap = true;
			this.optRecordZeroOrErrorValues.CheckedChanged += new System.EventHandler( this.optRecordZeroOrErrorValues_CheckedChanged );
			// 
			// pnlSelectWatchCell
			// 
			resources.ApplyResources( this.pnlSelectWatchCell, "pnlSelectWatchCell" );
			this.pnlSelectWatchCell.Controls.Add( this.btnSelectCell, 4, 0 );
			this.pnlSelectWatchCell.Controls.Add( this.lblWatchCell, 0, 0 );
			this.pnlSelectWatchCell.Controls.Add( this.lblWatchCellValue, 2, 0 );
			this.pnlSelectWatchCell.Name = "pnlSelectWatchCell";
			// 
			// btnSelectCell
			// 
			resources.ApplyResources( this.btnSelectCell, "btnSelectCell" );
			this.btnSelectCell.Name = "btnSelectCell";
			this.btnSelectCell.RootElement.AccessibleDescription = resources.GetString( "btnSelectCell.RootElement.AccessibleDescription" );
			this.btnSelectCell.RootElement.AccessibleName = resources.GetString( "btnSelectCell.RootElement.AccessibleName" );
			this.btnSelectCell.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "btnSelectCell.RootElement.Alignment" ) ) );
			this.btnSelectCell.RootElement.AngleTransform = ( (float) ( resources.GetObject( "btnSelectCell.RootElement.AngleTransform" ) ) );
			this.btnSelectCell.RootElement.FlipText = ( (bool) ( resources.GetObject( "btnSelectCell.RootElement.FlipText" ) ) );
			this.btnSelectCell.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "btnSelectCell.RootElement.Margin" ) ) );
			this.btnSelectCell.RootElement.MinSize = new System.Drawing.Size( 74, 24 );
			this.btnSelectCell.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "btnSelectCell.RootElement.Padding" ) ) );
			this.btnSelectCell.RootElement.Text = resources.GetString( "btnSelectCell.RootElement.Text" );
			this.btnSelectCell.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "btnSelectCell.RootElement.TextOrientation" ) ) );
			this.btnSelectCell.Click += new System.EventHandler( this.btnSelectCell_Click );
			// 
			// lblWatchCell
			// 
			resources.ApplyResources( this.lblWatchCell, "lblWatchCell" );
			this.lblWatchCell.Name = "lblWatchCell";
			// 
			// lblWatchCellValue
			// 
			resources.ApplyResources( this.lblWatchCellValue, "lblWatchCellValue" );
			this.lblWatchCellValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblWatchCellValue.Name = "lblWatchCellValue";
			// 
			// tabPlayback
			// 
			this.tabPlayback.Controls.Add( this.pnlPlayback );
			resources.ApplyResources( this.tabPlayback, "tabPlayback" );
			this.tabPlayback.Name = "tabPlayback";
			// 
			// pnlPlayback
			// 
			resources.ApplyResources( this.pnlPlayback, "pnlPlayback" );
			this.pnlPlayback.Controls.Add( this.grpPlaybackFolder, 0, 0 );
			this.pnlPlayback.Controls.Add( this.grpPlaybackMode, 0, 1 );
			this.pnlPlayback.Controls.Add( this.pnlTimeDelay, 0, 2 );
			this.pnlPlayback.Name = "pnlPlayback";
			// 
			// grpPlaybackFolder
			// 
			this.grpPlaybackFolder.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.grpPlaybackFolder.Controls.Add( this.pnlPlaybackFolder );
			resources.ApplyResources( this.grpPlaybackFolder, "grpPlaybackFolder" );
			this.grpPlaybackFolder.Name = "grpPlaybackFolder";
			this.grpPlaybackFolder.RootElement.AccessibleDescription = resources.GetString( "grpPlaybackFolder.RootElement.AccessibleDescription" );
			this.grpPlaybackFolder.RootElement.AccessibleName = resources.GetString( "grpPlaybackFolder.RootElement.AccessibleName" );
			this.grpPlaybackFolder.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "grpPlaybackFolder.RootElement.Alignment" ) ) );
			this.grpPlaybackFolder.RootElement.AngleTransform = ( (float) ( resources.GetObject( "grpPlaybackFolder.RootElement.AngleTransform" ) ) );
			this.grpPlaybackFolder.RootElement.FlipText = ( (bool) ( resources.GetObject( "grpPlaybackFolder.RootElement.FlipText" ) ) );
			this.grpPlaybackFolder.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "grpPlaybackFolder.RootElement.Margin" ) ) );
			this.grpPlaybackFolder.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "grpPlaybackFolder.RootElement.Padding" ) ) );
			this.grpPlaybackFolder.RootElement.Text = resources.GetString( "grpPlaybackFolder.RootElement.Text" );
			this.grpPlaybackFolder.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "grpPlaybackFolder.RootElement.TextOrientation" ) ) );
			this.grpPlaybackFolder.TabStop = false;
			// 
			// pnlPlaybackFolder
			// 
			resources.ApplyResources( this.pnlPlaybackFolder, "pnlPlaybackFolder" );
			this.pnlPlaybackFolder.Controls.Add( this.pnlPlaybackFolderValue, 0, 1 );
			this.pnlPlaybackFolder.Controls.Add( this.pnlPlaybackImageCount, 0, 2 );
			this.pnlPlaybackFolder.Name = "pnlPlaybackFolder";
			// 
			// pnlPlaybackFolderValue
			// 
			resources.ApplyResources( this.pnlPlaybackFolderValue, "pnlPlaybackFolderValue" );
			this.pnlPlaybackFolderValue.Controls.Add( this.cboPlaybackFolder, 0, 0 );
			this.pnlPlaybackFolderValue.Controls.Add( this.btnPlaybackBrowse, 2, 0 );
			this.pnlPlaybackFolderValue.Name = "pnlPlaybackFolderValue";
			// 
			// cboPlaybackFolder
			// 
			resources.ApplyResources( this.cboPlaybackFolder, "cboPlaybackFolder" );
			this.cboPlaybackFolder.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboPlaybackFolder.MaxDropDownItems = 9;
			this.cboPlaybackFolder.Name = "cboPlaybackFolder";
			this.cboPlaybackFolder.RootElement.AccessibleDescription = resources.GetString( "cboPlaybackFolder.RootElement.AccessibleDescription" );
			this.cboPlaybackFolder.RootElement.AccessibleName = resources.GetString( "cboPlaybackFolder.RootElement.AccessibleName" );
			this.cboPlaybackFolder.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "cboPlaybackFolder.RootElement.Alignment" ) ) );
			this.cboPlaybackFolder.RootElement.AngleTransform = ( (float) ( resources.GetObject( "cboPlaybackFolder.RootElement.AngleTransform" ) ) );
			this.cboPlaybackFolder.RootElement.FlipText = ( (bool) ( resources.GetObject( "cboPlaybackFolder.RootElement.FlipText" ) ) );
			this.cboPlaybackFolder.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "cboPlaybackFolder.RootElement.Margin" ) ) );
			this.cboPlaybackFolder.RootElement.MinSize = new System.Drawing.Size( 60, 20 );
			this.cboPlaybackFolder.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "cboPlaybackFolder.RootElement.Padding" ) ) );
			this.cboPlaybackFolder.RootElement.Text = resources.GetString( "cboPlaybackFolder.RootElement.Text" );
			this.cboPlaybackFolder.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "cboPlaybackFolder.RootElement.TextOrientation" ) ) );
			this.cboPlaybackFolder.SelectedTextValue = null;
			this.cboPlaybackFolder.SuspendSelectionEvents = false;
			this.cboPlaybackFolder.TabStop = false;
			this.cboPlaybackFolder.TextChanged += new System.EventHandler( this.txtPlaybackFolder_TextChanged );
			this.cboPlaybackFolder.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.txtPlaybackFolder_KeyPress );
			this.cboPlaybackFolder.KeyDown += new System.Windows.Forms.KeyEventHandler( this.txtPlaybackFolder_KeyDown );
			// 
			// btnPlaybackBrowse
			// 
			resources.ApplyResources( this.btnPlaybackBrowse, "btnPlaybackBrowse" );
			this.btnPlaybackBrowse.Name = "btnPlaybackBrowse";
			this.btnPlaybackBrowse.RootElement.AccessibleDescription = resources.GetString( "btnPlaybackBrowse.RootElement.AccessibleDescription" );
			this.btnPlaybackBrowse.RootElement.AccessibleName = resources.GetString( "btnPlaybackBrowse.RootElement.AccessibleName" );
			this.btnPlaybackBrowse.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "btnPlaybackBrowse.RootElement.Alignment" ) ) );
			this.btnPlaybackBrowse.RootElement.AngleTransform = ( (float) ( resources.GetObject( "btnPlaybackBrowse.RootElement.AngleTransform" ) ) );
			this.btnPlaybackBrowse.RootElement.FlipText = ( (bool) ( resources.GetObject( "btnPlaybackBrowse.RootElement.FlipText" ) ) );
			this.btnPlaybackBrowse.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "btnPlaybackBrowse.RootElement.Margin" ) ) );
			this.btnPlaybackBrowse.RootElement.MinSize = new System.Drawing.Size( 24, 24 );
			this.btnPlaybackBrowse.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "btnPlaybackBrowse.RootElement.Padding" ) ) );
			this.btnPlaybackBrowse.RootElement.Text = resources.GetString( "btnPlaybackBrowse.RootElement.Text" );
			this.btnPlaybackBrowse.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "btnPlaybackBrowse.RootElement.TextOrientation" ) ) );
			this.btnPlaybackBrowse.Click += new System.EventHandler( this.btnPlaybackBrowse_Click );
			// 
			// pnlPlaybackImageCount
			// 
			resources.ApplyResources( this.pnlPlaybackImageCount, "pnlPlaybackImageCount" );
			this.pnlPlaybackImageCount.Controls.Add( this.lblPlaybackImageCountResult, 2, 0 );
			this.pnlPlaybackImageCount.Controls.Add( this.lblPlaybackImageCount, 0, 0 );
			this.pnlPlaybackImageCount.Name = "pnlPlaybackImageCount";
			// 
			// lblPlaybackImageCountResult
			// 
			resources.ApplyResources( this.lblPlaybackImageCountResult, "lblPlaybackImageCountResult" );
			this.lblPlaybackImageCountResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPlaybackImageCountResult.Name = "lblPlaybackImageCountResult";
			// 
			// lblPlaybackImageCount
			// 
			resources.ApplyResources( this.lblPlaybackImageCount, "lblPlaybackImageCount" );
			this.lblPlaybackImageCount.Name = "lblPlaybackImageCount";
			// 
			// grpPlaybackMode
			// 
			this.grpPlaybackMode.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			resources.ApplyResources( this.grpPlaybackMode, "grpPlaybackMode" );
			this.grpPlaybackMode.Controls.Add( this.optPlaybackSinglePass );
			this.grpPlaybackMode.Controls.Add( this.optPlaybackContinuous );
			this.grpPlaybackMode.Name = "grpPlaybackMode";
			this.grpPlaybackMode.RootElement.AccessibleDescription = resources.GetString( "grpPlaybackMode.RootElement.AccessibleDescription" );
			this.grpPlaybackMode.RootElement.AccessibleName = resources.GetString( "grpPlaybackMode.RootElement.AccessibleName" );
			this.grpPlaybackMode.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "grpPlaybackMode.RootElement.Alignment" ) ) );
			this.grpPlaybackMode.RootElement.AngleTransform = ( (float) ( resources.GetObject( "grpPlaybackMode.RootElement.AngleTransform" ) ) );
			this.grpPlaybackMode.RootElement.FlipText = ( (bool) ( resources.GetObject( "grpPlaybackMode.RootElement.FlipText" ) ) );
			this.grpPlaybackMode.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "grpPlaybackMode.RootElement.Margin" ) ) );
			this.grpPlaybackMode.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "grpPlaybackMode.RootElement.Padding" ) ) );
			this.grpPlaybackMode.RootElement.Text = resources.GetString( "grpPlaybackMode.RootElement.Text" );
			this.grpPlaybackMode.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "grpPlaybackMode.RootElement.TextOrientation" ) ) );
			this.grpPlaybackMode.TabStop = false;
			// 
			// optPlaybackSinglePass
			// 
			this.optPlaybackSinglePass.Checked = false;
			resources.ApplyResources( this.optPlaybackSinglePass, "optPlaybackSinglePass" );
			this.optPlaybackSinglePass.Name = "optPlaybackSinglePass";
			this.optPlaybackSinglePass.RootElement.AccessibleDescription = resources.GetString( "optPlaybackSinglePass.RootElement.AccessibleDescription" );
			this.optPlaybackSinglePass.RootElement.AccessibleName = resources.GetString( "optPlaybackSinglePass.RootElement.AccessibleName" );
			this.optPlaybackSinglePass.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "optPlaybackSinglePass.RootElement.Alignment" ) ) );
			this.optPlaybackSinglePass.RootElement.AngleTransform = ( (float) ( resources.GetObject( "optPlaybackSinglePass.RootElement.AngleTransform" ) ) );
			this.optPlaybackSinglePass.RootElement.FlipText = ( (bool) ( resources.GetObject( "optPlaybackSinglePass.RootElement.FlipText" ) ) );
			this.optPlaybackSinglePass.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "optPlaybackSinglePass.RootElement.Margin" ) ) );
			this.optPlaybackSinglePass.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "optPlaybackSinglePass.RootElement.Padding" ) ) );
			this.optPlaybackSinglePass.RootElement.Text = resources.GetString( "optPlaybackSinglePass.RootElement.Text" );
			this.optPlaybackSinglePass.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "optPlaybackSinglePass.RootElement.TextOrientation" ) ) );
			// 
			// optPlaybackContinuous
			// 
			this.optPlaybackContinuous.Checked = false;
			resources.ApplyResources( this.optPlaybackContinuous, "optPlaybackContinuous" );
			this.optPlaybackContinuous.Name = "optPlaybackContinuous";
			this.optPlaybackContinuous.RootElement.AccessibleDescription = resources.GetString( "optPlaybackContinuous.RootElement.AccessibleDescription" );
			this.optPlaybackContinuous.RootElement.AccessibleName = resources.GetString( "optPlaybackContinuous.RootElement.AccessibleName" );
			this.optPlaybackContinuous.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "optPlaybackContinuous.RootElement.Alignment" ) ) );
			this.optPlaybackContinuous.RootElement.AngleTransform = ( (float) ( resources.GetObject( "optPlaybackContinuous.RootElement.AngleTransform" ) ) );
			this.optPlaybackContinuous.RootElement.FlipText = ( (bool) ( resources.GetObject( "optPlaybackContinuous.RootElement.FlipText" ) ) );
			this.optPlaybackContinuous.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "optPlaybackContinuous.RootElement.Margin" ) ) );
			this.optPlaybackContinuous.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "optPlaybackContinuous.RootElement.Padding" ) ) );
			this.optPlaybackContinuous.RootElement.Text = resources.GetString( "optPlaybackContinuous.RootElement.Text" );
			this.optPlaybackContinuous.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "optPlaybackContinuous.RootElement.TextOrientation" ) ) );
			// 
			// pnlTimeDelay
			// 
			resources.ApplyResources( this.pnlTimeDelay, "pnlTimeDelay" );
			this.pnlTimeDelay.Controls.Add( this.lblTimeDelay, 0, 0 );
			this.pnlTimeDelay.Controls.Add( this.lblSeconds, 3, 0 );
			this.pnlTimeDelay.Controls.Add( this.numTimeDelay, 2, 0 );
			this.pnlTimeDelay.Name = "pnlTimeDelay";
			// 
			// lblTimeDelay
			// 
			resources.ApplyResources( this.lblTimeDelay, "lblTimeDelay" );
			this.lblTimeDelay.Name = "lblTimeDelay";
			// 
			// lblSeconds
			// 
			resources.ApplyResources( this.lblSeconds, "lblSeconds" );
			this.lblSeconds.Name = "lblSeconds";
			// 
			// numTimeDelay
			// 
			resources.ApplyResources( this.numTimeDelay, "numTimeDelay" );
			this.numTimeDelay.Increment = new decimal( new int[] { 1, 0, 0, 65536 } );
			this.numTimeDelay.Maximum = new decimal( new int[] { 60, 0, 0, 0 } );
			this.numTimeDelay.Name = "numTimeDelay";
			this.numTimeDelay.RootElement.AccessibleDescription = resources.GetString( "numTimeDelay.RootElement.AccessibleDescription" );
			this.numTimeDelay.RootElement.AccessibleName = resources.GetString( "numTimeDelay.RootElement.AccessibleName" );
			this.numTimeDelay.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "numTimeDelay.RootElement.Alignment" ) ) );
			this.numTimeDelay.RootElement.AngleTransform = ( (float) ( resources.GetObject( "numTimeDelay.RootElement.AngleTransform" ) ) );
			this.numTimeDelay.RootElement.FlipText = ( (bool) ( resources.GetObject( "numTimeDelay.RootElement.FlipText" ) ) );
			this.numTimeDelay.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "numTimeDelay.RootElement.Margin" ) ) );
			this.numTimeDelay.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "numTimeDelay.RootElement.Padding" ) ) );
			this.numTimeDelay.RootElement.Text = resources.GetString( "numTimeDelay.RootElement.Text" );
			this.numTimeDelay.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "numTimeDelay.RootElement.TextOrientation" ) ) );
			this.numTimeDelay.TabStop = false;
			// 
			// chkAlwaysShow
			// 
			resources.ApplyResources( this.chkAlwaysShow, "chkAlwaysShow" );
			this.chkAlwaysShow.Name = "chkAlwaysShow";
			this.chkAlwaysShow.RootElement.AccessibleDescription = resources.GetString( "chkAlwaysShow.RootElement.AccessibleDescription" );
			this.chkAlwaysShow.RootElement.AccessibleName = resources.GetString( "chkAlwaysShow.RootElement.AccessibleName" );
			this.chkAlwaysShow.RootElement.Alignment = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "chkAlwaysShow.RootElement.Alignment" ) ) );
			this.chkAlwaysShow.RootElement.AngleTransform = ( (float) ( resources.GetObject( "chkAlwaysShow.RootElement.AngleTransform" ) ) );
			this.chkAlwaysShow.RootElement.FlipText = ( (bool) ( resources.GetObject( "chkAlwaysShow.RootElement.FlipText" ) ) );
			this.chkAlwaysShow.RootElement.Margin = ( (System.Windows.Forms.Padding) ( resources.GetObject( "chkAlwaysShow.RootElement.Margin" ) ) );
			this.chkAlwaysShow.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "chkAlwaysShow.RootElement.Padding" ) ) );
			this.chkAlwaysShow.RootElement.Text = resources.GetString( "chkAlwaysShow.RootElement.Text" );
			this.chkAlwaysShow.RootElement.TextOrientation = ( (System.Windows.Forms.Orientation) ( resources.GetObject( "chkAlwaysShow.RootElement.TextOrientation" ) ) );
			// 
			// btnRestoreDefaults
			// 
			resources.ApplyResources( this.btnRestoreDefaults, "btnRestoreDefaults" );
			this.btnRestoreDefaults.Name = "btnRestoreDefaults";
			this.btnRestoreDefaults.RootElement.MinSize = new System.Drawing.Size( 74, 24 );
			this.btnRestoreDefaults.RootElement.Padding = ( (System.Windows.Forms.Padding) ( resources.GetObject( "btnRestoreDefaults.RootElement.Padding" ) ) );
			this.btnRestoreDefaults.Click += new System.EventHandler( this.btnRestoreDefaults_Click );
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			resources.ApplyResources( this.errorProvider, "errorProvider" );
			// 
			// pnlRecordPlayback
			// 
			resources.ApplyResources( this.pnlRecordPlayback, "pnlRecordPlayback" );
			this.pnlRecordPlayback.Controls.Add( this.btnRestoreDefaults, 2, 1 );
			this.pnlRecordPlayback.Controls.Add( this.tabRecordPlayback, 0, 0 );
			this.pnlRecordPlayback.Controls.Add( this.chkAlwaysShow, 1, 1 );
			this.pnlRecordPlayback.Name = "pnlRecordPlayback";
			// 
			// RecordPlaybackOptionsControl
			// 
			this.Controls.Add( this.pnlRecordPlayback );
			this.Name = "RecordPlaybackOptionsControl";
			resources.ApplyResources( this, "$this" );
			( (System.ComponentModel.ISupportInitialize) ( this.tabRecordPlayback ) ).EndInit();
			this.tabRecordPlayback.ResumeLayout( false );
			this.tabRecord.ResumeLayout( false );
			this.pnlRecord.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize) ( this.grpRecordFolder ) ).EndInit();
			this.grpRecordFolder.ResumeLayout( false );
			this.pnlRecordFolder.ResumeLayout( false );
			this.pnlRecordFolderValue.ResumeLayout( false );
			this.pnlRecordFolderValue.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.btnRecordBrowse ) ).EndInit();
			this.pnlRecordImageCount.ResumeLayout( false );
			this.pnlRecordImageCount.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.btnClearRecordFolder ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.btnClearGoodBadFolders ) ).EndInit();
			this.pnlImages.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize) ( this.grpMisc ) ).EndInit();
			this.grpMisc.ResumeLayout( false );
			this.pnlMisc.ResumeLayout( false );
			this.pnlMisc.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.cboImageResolution ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.numMaxImages ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.cboBitDepth ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.grpFilenameFormat ) ).EndInit();
			this.grpFilenameFormat.ResumeLayout( false );
			this.pnlFilenameFormat.ResumeLayout( false );
			this.pnlFilenameFormat.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.cboFileType ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.cboFilenameFormat ) ).EndInit();
			this.pnlWatchCell.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize) ( this.grpRecordOnCellState ) ).EndInit();
			this.grpRecordOnCellState.ResumeLayout( false );
			this.pnlRecordOnCellState.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize) ( this.optDontUseWatchCell ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.optSortOnWatchCellValue ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.optRecordNonZeroValues ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.optRecordZeroOrErrorValues ) ).EndInit();
			this.pnlSelectWatchCell.ResumeLayout( false );
			this.pnlSelectWatchCell.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.btnSelectCell ) ).EndInit();
			this.tabPlayback.ResumeLayout( false );
			this.pnlPlayback.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize) ( this.grpPlaybackFolder ) ).EndInit();
			this.grpPlaybackFolder.ResumeLayout( false );
			this.pnlPlaybackFolder.ResumeLayout( false );
			this.pnlPlaybackFolderValue.ResumeLayout( false );
			this.pnlPlaybackFolderValue.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.cboPlaybackFolder ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.btnPlaybackBrowse ) ).EndInit();
			this.pnlPlaybackImageCount.ResumeLayout( false );
			this.pnlPlaybackImageCount.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.grpPlaybackMode ) ).EndInit();
			this.grpPlaybackMode.ResumeLayout( false );
			this.grpPlaybackMode.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.optPlaybackSinglePass ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.optPlaybackContinuous ) ).EndInit();
			this.pnlTimeDelay.ResumeLayout( false );
			this.pnlTimeDelay.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.numTimeDelay ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.chkAlwaysShow ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.btnRestoreDefaults ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.errorProvider ) ).EndInit();
			this.pnlRecordPlayback.ResumeLayout( false );
			this.pnlRecordPlayback.PerformLayout();
			this.ResumeLayout( false );
		}

		#endregion
	}
}
