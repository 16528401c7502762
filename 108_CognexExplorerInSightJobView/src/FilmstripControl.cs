/*
 * A Windows Forms user control that shows a thumbnail filmstrip of queued results, a summary bar
 * that draws every queue slot as a small colored frame, and button sets for two sources, a results
 * queue and playback. The Mode property picks the source: it swaps the active
 * IFilmstripController, which the Controller setter connects and hands to the TelvarenFilmstrip as
 * its results queue, and it shows one pair of button arrays while hiding the other. The
 * controllers call back through the IFilmstripView members (QueueSizeChanged, QueueStatusChanged,
 * UpdateFilmstrip and the *Enabled setters) to refresh buttons, layout and painting.
 * SizeSummaryArea computes the summary geometry into shared fields (mSummaryArea, mSummaryClient,
 * frame width, frame count and results per frame). The three Draw methods, GetFrame and the click
 * handler all read those fields, so SizeSummaryArea must run again whenever a panel width or the
 * queue size changes.
 */
namespace Cognex.Explorer.InSight.JobView
{
    using System;
    using System.Drawing;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Collections;
    using System.ComponentModel;
    using System.Resources;

    using Cognex.InSight;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Display;
    using Cognex.Explorer;
    using Cognex.Telvaren;
    using Cognex.Telvaren.Controls;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.Drawing;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar;


    using Cognex.Explorer.InSight.JobView.Internal;


    // ============================================================================
    #region Enum FilmstripButtonType

    enum FilmstripButtonType
    {
        /// <summary>
        /// InitializeButtons builds one button set per member. The two navigation kinds go in row 0
        /// of pnlRight and the two command kinds in row 1, so each queue set sits on the same spots
        /// as its record counterpart, and Mode keeps only one set of each pair visible.
        /// </summary>
        QueueNavigation,
        RecordNavigation,
        QueueCommand,
        RecordCommand,
    };

    #endregion Enum FilmstripButtonType

    // ============================================================================

    public class FilmstripControl : System.Windows.Forms.UserControl, IFilmstripView
    {
        private bool mBlockUpdates;
        /// <summary>
        /// When true, DrawSummary, DrawSummaryFrames and DrawSummaryHighlight return at once
        /// without painting anything.
        /// </summary>
        private bool mBlockSummaryUpdates;
        /// <summary>
        /// The active controller is mQueueController, mPlaybackController or null, as chosen by
        /// Mode through the Controller setter. Most queue properties reach the results queue
        /// service through it and fall back to 0, -1 or false when it or its service is null.
        /// </summary>
        private IFilmstripController mController;
        /// <summary>
        /// Both controllers are created once in the constructor and live until Dispose. The Display
        /// and Options setters update both of them, whether or not they are active.
        /// </summary>
        private IFilmstripController mQueueController;
        private IFilmstripController mPlaybackController;
        /// <summary>
        /// Pixel width of one summary frame, set by SizeSummaryArea. It is 0 when the summary panel
        /// has no room for a bar.
        /// </summary>
        int mSummaryFrameWidth;
        /// <summary>
        /// Number of frames drawn in the summary bar: the queue count divided by results per frame,
        /// rounded up.
        /// </summary>
        int mSummaryFrameCount;
        SolmetorFilmstripMode mMode;
        private bool mShowToolbar;
        private bool mShowResults;

        /// <summary>
        /// Pixel gap used around and between the buttons in pnlLeft and pnlRight, and as the
        /// filmstrip's top margin in OnSizeChanged.
        /// </summary>
        int mButtonOffset = 3;

        ArrayList mFrames = new ArrayList();
        ArrayList mSummaryFrames = new ArrayList();
        ArrayList mStatusLED = new ArrayList();

        /// <summary>
        /// mSummaryArea is the bevelled outer box in pnlSummary coordinates. mSummaryClient is that
        /// box inset by 2 pixels on each side, and the frames are drawn inside it. SizeSummaryArea
        /// resets both to zero rectangles when the panel is too narrow.
        /// </summary>
        Rectangle mSummaryArea = new Rectangle();
        Rectangle mSummaryClient = new Rectangle();

        int mSummaryResultsPerFrame = 1;        // results per frame, i.e. # of frames required to display this many results in the space available.
        /// <summary>
        /// Holds the last status array fetched from the service. QueueStatusChanged and every read
        /// of QueueItemCount replace it.
        /// </summary>
        ITelvarenTaskResult[] mStatus;
        /// <summary>
        /// Holds the count used by the last SizeSummaryArea run, taken after 10 has replaced a zero
        /// queue size. QueueStatusChanged compares it with QueueSize to decide whether a relayout
        /// is needed.
        /// </summary>
        int mSummaryCount = -1;
        /// <summary>
        /// Created in InitializeComponent. InitializeButtons and SetPlayButton pick button images
        /// from it by fixed index, so it must exist before either one runs.
        /// </summary>
        ExplorerImageList mImageSource;

        /// <summary>
        /// Each array is built once by InitializeButtons and nulled in Dispose. The record arrays
        /// are shown in Playback mode and the queue arrays in ResultsQueue mode.
        /// </summary>
        private ButtonX[] QueueNavButtons;
        private ButtonX[] RecordNavButtons;
        private ButtonX[] QueueCommandButtons;
        private ButtonX[] RecordCommandButtons;
        private TelvarenFilmstrip telvarenFilmstrip;
        private PanelEx pnlRight;
        private PanelEx pnlLeft;
        private ButtonX btnSensor;
        private ButtonX btnPC;
        private PanelEx pnlSummary;
        private PanelEx panelFill;
        private ButtonX btnFreezeContinue;

        /// <summary>
        /// Holds the table returned by SolmetorAction.InitializeActionFields in SetupToolbar.
        /// </summary>
        private Hashtable mShortcutKeys;

        private Cognex.InSight.Controls.Display.SolmetorInSightDisplay mDisplay;

        /// <summary>
        /// Trace lines in SizeSummaryArea and in the pnlSummary event handlers are written only at
        /// the levels this switch enables.
        /// </summary>
        private TraceSwitch mSwitch = new TraceSwitch("FilmstripControl", "Trace Level");

        private EventHandler h;
        /// <summary>
        /// The add and remove accessors change the combined delegate h under a lock on this
        /// instance. FireFrozenChanging invokes that delegate.
        /// </summary>
        public event EventHandler FrozenChanging
        {
            add
            {
                lock (this)
                    h += value;
            }

            remove
            {
                lock (this)
                    h -= value;
            }
        }

        /// <summary>
        /// Starts as a fresh options instance. The Options setter replaces it and pushes the change
        /// to both controllers and to the filmstrip.
        /// </summary>
        global::Cognex.InSight.Controls.Filmstrip.SolmetorFilmstripResultsQueueOptions mOptions = new global::Cognex.InSight.Controls.Filmstrip.SolmetorFilmstripResultsQueueOptions();

        /// <summary>
        /// Order matters here. Both controllers are created before InitializeComponent, and
        /// InitializeComponent must run before the layout code below reads btnPC, pnlLeft and
        /// pnlRight. It must also run before InitializeButtons uses mImageSource and
        /// btnFreezeContinue.
        /// </summary>
        public FilmstripControl()
        {
            // Each controller is given this view so it can call back through the IFilmstripView
            // members.
            mQueueController = new FilmstripQueueController(this);
            mPlaybackController = new FilmstripPlaybackController(this);

            this.InitializeComponent();

            // btnPC goes at (offset, offset) and btnSensor directly below it, and pnlLeft is made
            // one button wide plus a gap on each side. With offset 3 and a 24-pixel btnPC,
            // btnSensor's top is 3 + 24 + 3 = 30 and pnlLeft is 30 pixels wide.
            this.btnPC.Top = this.mButtonOffset;
            this.btnPC.Left = this.mButtonOffset;
            this.btnSensor.Top = this.btnPC.Top + this.btnPC.Height + this.mButtonOffset;
            this.btnSensor.Left = this.mButtonOffset;
            this.pnlLeft.Width = this.btnPC.Width + 2 * this.mButtonOffset;

            // The filmstrip is created in code rather than in InitializeComponent. OnSizeChanged
            // later sets its width, top and left inside panelFill.
            telvarenFilmstrip = new TelvarenFilmstrip();
            telvarenFilmstrip.Height = 50;
            telvarenFilmstrip.HideButtons = true;
            telvarenFilmstrip.BackColor = Color.Transparent;
            telvarenFilmstrip.Enabled = true;
            telvarenFilmstrip.ShowEmptyFilmstrip = true;
            telvarenFilmstrip.ShowThumbnailImages = true;

            this.panelFill.Controls.Add(telvarenFilmstrip);

            // Runs before the InitializeButtons calls below, which bind buttons through LoadFirst,
            // ViewQueuedResults and the other action properties.
            this.SetupToolbar();

            this.mBlockUpdates = false;

            this.ShowToolbar = false;

            // First layout. No controller is set yet, so QueueSize is 0 and the default count of
            // 10 is used, which leaves mSummaryCount at 10.
            this.SizeSummaryArea();

            // Every call sizes four buttons and resets pnlRight's width, so all four calls leave
            // the same panel width.
            RecordNavButtons = InitializeButtons(FilmstripButtonType.RecordNavigation);
            RecordCommandButtons = InitializeButtons(FilmstripButtonType.RecordCommand);
            QueueNavButtons = InitializeButtons(FilmstripButtonType.QueueNavigation);
            QueueCommandButtons = InitializeButtons(FilmstripButtonType.QueueCommand);
        }

        /// <summary>
        /// Creates four hidden, styled buttons and places them in one row with SizeButtons. The
        /// type then decides which slots are kept, which images and tooltips they get, and which
        /// actions they are bound to. Discarded slots are disposed, and the kept buttons are added
        /// to pnlRight. The navigation types return four buttons, QueueCommand returns three
        /// (btnFreezeContinue, slot 2 and slot 3) and RecordCommand returns one (slot 3).
        /// </summary>
        private ButtonX[] InitializeButtons(FilmstripButtonType type)
        {
            int num_buttons = 4;
            ButtonX[] buttons = new ButtonX[num_buttons];

            ButtonX[] result = null;

            // Use the max number of buttons to instantiate all of the buttons at once for the whole layout
            for (int index = 0; index < num_buttons; index++)
            {
                buttons[index] = new ButtonX();
            }

            foreach (ButtonX button in buttons)
            {
                button.AccessibleRole = AccessibleRole.PushButton;
                // Each button gets its own Font instance.
                button.Font = new Font(Strings.NL("Arial"), 12, FontStyle.Bold, GraphicsUnit.Point);
                button.ColorTable = eButtonColor.BlueOrb;
                button.Style = eDotNetBarStyle.Office2007;
                button.Visible = false;
            }

            // Navigation buttons take row 0 and command buttons take row 1.
            switch (type)
            {
                case FilmstripButtonType.QueueNavigation:
                case FilmstripButtonType.RecordNavigation:
                    SizeButtons(buttons, 0);
                    break;
                case FilmstripButtonType.QueueCommand:
                case FilmstripButtonType.RecordCommand:
                    SizeButtons(buttons, 1);
                    break;
            }

            switch (type)
            {
                case FilmstripButtonType.QueueNavigation:

                    // Each image pair is picked by fixed list index: the disabled image first, and
                    // the enabled image at the next index.
                    buttons[0].DisabledImage = mImageSource.All_16x16.Images[400];
                    buttons[0].Image = mImageSource.All_16x16.Images[401];
                    buttons[0].Tooltip = Strings.tbbPlayFirst.ToolTipText();

                    buttons[1].DisabledImage = mImageSource.All_16x16.Images[402];
                    buttons[1].Image = mImageSource.All_16x16.Images[403];
                    buttons[1].Tooltip = Strings.tbbPlayPrevious.ToolTipText();

                    buttons[2].DisabledImage = mImageSource.All_16x16.Images[404];
                    buttons[2].Image = mImageSource.All_16x16.Images[405];
                    buttons[2].Tooltip = Strings.tbbPlayNext.ToolTipText();

                    buttons[3].DisabledImage = mImageSource.All_16x16.Images[406];
                    buttons[3].Image = mImageSource.All_16x16.Images[407];
                    buttons[3].Tooltip = Strings.tbbPlayLast.ToolTipText();

                    result = new ButtonX[4];
                    result[0] = buttons[0];
                    result[1] = buttons[1];
                    result[2] = buttons[2];
                    result[3] = buttons[3];

                    // The queue navigation buttons are bound to this control's own actions, and
                    // DoLoadFirst and its siblings forward those to the active controller. The
                    // record navigation buttons are bound to the display's edit actions in
                    // BindRecordButtons instead.
                    LoadFirst.Bind(new DCAction(result[0]));
                    LoadPrevious.Bind(new DCAction(result[1]));
                    LoadNext.Bind(new DCAction(result[2]));
                    LoadLast.Bind(new DCAction(result[3]));

                    break;

                case FilmstripButtonType.RecordNavigation:
                    // Unlike the queue set, this set gets no binding here; BindRecordButtons binds
                    // it once Display is set.
                    buttons[0].DisabledImage = mImageSource.All_16x16.Images[328];
                    buttons[0].Image = mImageSource.All_16x16.Images[329];
                    buttons[0].Tooltip = Strings.PlayFirst();

                    buttons[1].DisabledImage = mImageSource.All_16x16.Images[330];
                    buttons[1].Image = mImageSource.All_16x16.Images[331];
                    buttons[1].Tooltip = Strings.PlayPrevious();

                    buttons[2].DisabledImage = mImageSource.All_16x16.Images[332];
                    buttons[2].Image = mImageSource.All_16x16.Images[333];
                    buttons[2].Tooltip = Strings.PlayNext();

                    buttons[3].DisabledImage = mImageSource.All_16x16.Images[334];
                    buttons[3].Image = mImageSource.All_16x16.Images[335];
                    buttons[3].Tooltip = Strings.PlayLast();

                    result = new ButtonX[4];
                    result[0] = buttons[0];
                    result[1] = buttons[1];
                    result[2] = buttons[2];
                    result[3] = buttons[3];

                    break;

                case FilmstripButtonType.QueueCommand:

                    // Special handling: create a stretchy freeze continue button where the 1st and 2nd buttons used to be 
                    btnFreezeContinue.Top = buttons[0].Top;
                    btnFreezeContinue.Left = buttons[0].Left;
                    btnFreezeContinue.Height = buttons[0].Height;
                    btnFreezeContinue.Text = Strings.Freeze();
                    btnFreezeContinue.DisabledImage = null;
                    btnFreezeContinue.Image = null;
                    // btnFreezeContinue stretches from the left edge of slot 0 to the right edge
                    // of slot 1. With 24-pixel buttons and offset 3, slot 0 starts at x 3 and slot
                    // 1 ends at 30 + 24 = 54, so the button is 51 pixels wide.
                    btnFreezeContinue.Width = buttons[1].Right - buttons[0].Left;
                    btnFreezeContinue.Width = buttons[1].Right - buttons[0].Left;
                    // Slots 0 and 1 are replaced by btnFreezeContinue, so they are disposed
                    // without ever being added to pnlRight.
                    buttons[0].Dispose();
                    buttons[1].Dispose();

                    buttons[2].DisabledImage = mImageSource.All_16x16.Images[390];
                    buttons[2].Image = mImageSource.All_16x16.Images[391];
                    buttons[2].Tooltip = Strings.Save();

                    buttons[3].DisabledImage = mImageSource.All_16x16.Images[386];
                    buttons[3].Image = mImageSource.All_16x16.Images[387];
                    buttons[3].Tooltip = Strings.tbbClearQueue.ToolTipText();

                    // The ViewQueuedResults toggle drives btnFreezeContinue, and
                    // UpdateFreezeContinueText switches its caption between Freeze and Continue.
                    result = new ButtonX[3];
                    result[0] = btnFreezeContinue;
                    result[1] = buttons[2];
                    result[2] = buttons[3];

                    ViewQueuedResults.Bind(new DCAction(result[0]));
                    this.SaveQueuedResults.Bind(new DCAction(result[1]));
                    this.ClearQueue.Bind(new DCAction(result[2]));

                    break;

                case FilmstripButtonType.RecordCommand:

                    // Only the last slot is kept, so the play button sits at the right end of row
                    // 1.
                    buttons[0].Dispose();
                    buttons[1].Dispose();
                    buttons[2].Dispose();

                    buttons[3].DisabledImage = mImageSource.All_16x16.Images[322];
                    buttons[3].Image = mImageSource.All_16x16.Images[323];
                    buttons[3].Tooltip = Strings.Play();

                    result = new ButtonX[1];
                    result[0] = buttons[3];
                    // The play button starts disabled.
                    result[0].Enabled = false;

                    break;
            }

            // Every kept button becomes a pnlRight child. Dispose later detaches these children
            // before disposing the arrays.
            foreach (ButtonX button in result)
            {
                this.pnlRight.Controls.Add(button);
            }

            return result;
        }

        /// <summary>
        /// Binds the four record navigation buttons and the single play button to actions on
        /// Display.Edit. It relies on the array sizes that InitializeButtons produces, four and
        /// one. Nothing is bound while Display is null.
        /// </summary>
        private void BindRecordButtons()
        {
            if (Display != null)
            {
                Display.Edit.PlayFirst.Bind(new DCAction(RecordNavButtons[0]));
                Display.Edit.PlayPrevious.Bind(new DCAction(RecordNavButtons[1]));
                Display.Edit.PlayNext.Bind(new DCAction(RecordNavButtons[2]));
                Display.Edit.PlayLast.Bind(new DCAction(RecordNavButtons[3]));

                Display.Edit.Play.Bind(new DCAction(RecordCommandButtons[0]));
            }
        }

        /// <summary>
        /// Makes each button a square with btnPC's height and places it left to right in the given
        /// row, with an offset gap around each one. With size 24 and offset 3, the lefts are 3, 30,
        /// 57 and 84, and the top is 3 for row 0 or 30 for row 1.
        /// </summary>
        private void SizeButtons(ButtonX[] buttons, int row)
        {
            int rawWidth = this.pnlRight.Height;
            int rawPnlWidth = this.pnlRight.Width;

            int size = btnPC.Height;

            int index = 0;
            foreach (ButtonX button in buttons)
            {
                button.Width = size;
                button.Height = size;
                button.Left = index * (size + this.mButtonOffset) + this.mButtonOffset;
                button.Top = row * (button.Height + mButtonOffset) + this.mButtonOffset;
                index++;
            }

            // pnlRight is widened to the last button's right edge plus one gap. In the example
            // above that is 84 + 24 + 3 = 111.
            this.pnlRight.Width = (buttons[index - 1].Left + buttons[index - 1].Width) + this.mButtonOffset;

        }

        /// <summary>
        /// ShowButtons and HideButtons both return silently for a null array, which is what Dispose
        /// leaves in the fields.
        /// </summary>
        private void ShowButtons(ButtonX[] buttons)
        {
            if (buttons == null)
            {
                return;
            }

            foreach (ButtonX button in buttons)
            {
                button.Visible = true;
            }
        }

        private void HideButtons(ButtonX[] buttons)
        {
            if (buttons == null)
            {
                return;
            }

            foreach (ButtonX button in buttons)
            {
                button.Visible = false;
            }
        }

        /// <summary>
        /// Builds the action-to-shortcut table for this control's action fields.
        /// </summary>
        private void SetupToolbar()
        {
            // Set up the shortcut key table for action->menu commands
            mShortcutKeys = SolmetorAction.InitializeActionFields(this);
        }

        /// <summary>
        /// The controllers are disposed first, then the button arrays are disposed and nulled, and
        /// only then does base disposal run.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mStatus = null;

                mQueueController.Dispose();
                mPlaybackController.Dispose();

                // Detaching every pnlRight child leaves the four arrays as the only route by which
                // these buttons are disposed. The base disposal of the panel below then does not
                // reach them.
                while (this.pnlRight.Controls.Count > 0)
                {
                    this.pnlRight.Controls.RemoveAt(0);
                }

                foreach (ButtonX button in RecordNavButtons)
                {
                    button.Dispose();
                }

                RecordNavButtons = null;

                foreach (ButtonX button in RecordCommandButtons)
                {
                    button.Dispose();
                }
                RecordCommandButtons = null;

                foreach (ButtonX button in QueueNavButtons)
                {
                    button.Dispose();
                }
                QueueNavButtons = null;

                foreach (ButtonX button in QueueCommandButtons)
                {
                    button.Dispose();
                }
                QueueCommandButtons = null;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilmstripControl));
            this.mImageSource = new Cognex.Explorer.ExplorerImageList();
            this.pnlRight = new DevComponents.DotNetBar.PanelEx();
            this.btnFreezeContinue = new DevComponents.DotNetBar.ButtonX();
            this.pnlLeft = new DevComponents.DotNetBar.PanelEx();
            this.btnSensor = new DevComponents.DotNetBar.ButtonX();
            this.btnPC = new DevComponents.DotNetBar.ButtonX();
            this.pnlSummary = new DevComponents.DotNetBar.PanelEx();
            this.panelFill = new DevComponents.DotNetBar.PanelEx();
            this.pnlRight.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            this.pnlRight.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlRight.Controls.Add(this.btnFreezeContinue);
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlRight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlRight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlRight.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlRight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlRight.Style.GradientAngle = 90;
            // 
            // btnFreezeContinue
            // 
            this.btnFreezeContinue.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnFreezeContinue.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.btnFreezeContinue, "btnFreezeContinue");
            this.btnFreezeContinue.Name = "btnFreezeContinue";
            // 
            // pnlLeft
            // 
            this.pnlLeft.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlLeft.Controls.Add(this.btnSensor);
            this.pnlLeft.Controls.Add(this.btnPC);
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlLeft.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlLeft.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlLeft.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlLeft.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlLeft.Style.GradientAngle = 90;
            // 
            // btnSensor
            // 
            this.btnSensor.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSensor.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.btnSensor, "btnSensor");
            this.btnSensor.Name = "btnSensor";
            this.btnSensor.Click += new System.EventHandler(this.btnSensor_Click);
            // 
            // btnPC
            // 
            this.btnPC.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnPC.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.btnPC, "btnPC");
            this.btnPC.Name = "btnPC";
            this.btnPC.Click += new System.EventHandler(this.btnPC_Click);
            // 
            // pnlSummary
            // 
            this.pnlSummary.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pnlSummary, "pnlSummary");
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSummary.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSummary.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSummary.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSummary.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSummary.Style.GradientAngle = 90;
            this.pnlSummary.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSummary_Paint);
            this.pnlSummary.Layout += new System.Windows.Forms.LayoutEventHandler(this.pnlSummary_Layout);
            this.pnlSummary.Click += new System.EventHandler(this.pnlSummary_Click);
            this.pnlSummary.Resize += new System.EventHandler(this.pnlSummary_Resize);
            this.pnlSummary.SizeChanged += new System.EventHandler(this.pnlSummary_SizeChanged);
            // 
            // panelFill
            // 
            this.panelFill.CanvasColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panelFill, "panelFill");
            this.panelFill.Name = "panelFill";
            this.panelFill.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelFill.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelFill.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelFill.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelFill.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelFill.Style.GradientAngle = 90;
            // 
            // FilmstripControl
            // 
            this.Controls.Add(this.panelFill);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlSummary);
            this.Name = "FilmstripControl";
            resources.ApplyResources(this, "$this");
            this.pnlRight.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion




        #region IFilmstripView Members

        /// <summary>
        /// Recomputes the summary layout for a new maximum queue size and repaints both views. Any
        /// exception raised along the way is discarded, so callers never see one.
        /// </summary>
        public void QueueSizeChanged()
        {
            try
            {
                SizeSummaryArea();
                this.pnlSummary.Invalidate();
                this.telvarenFilmstrip.Invalidate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refreshes the cached status and repaints both views. It relays out only when the queue
        /// size differs from the count used by the last layout.
        /// </summary>
        public void QueueStatusChanged()
        {
            mStatus = this.Controller.ResultsQueueService.GetStatus();

            // A zero QueueSize never equals the stored count, because 10 replaces it, so a
            // zero-sized queue triggers a relayout on every call.
            if (QueueSize != mSummaryCount)
            {
                SizeSummaryArea();
            }

            this.pnlSummary.Invalidate();
            this.telvarenFilmstrip.Invalidate();
        }

        /// <summary>
        /// Raises FrozenChanging with empty arguments, and does nothing when there are no
        /// subscribers.
        /// </summary>
        public void FireFrozenChanging()
        {
            if (h != null)
            {
                h(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Repaints both views, then enables btnSensor from the queue controller's availability and
        /// btnPC from the playback controller's permission. It then corrects Mode so that it always
        /// names an enabled source.
        /// </summary>
        public void UpdateFilmstrip()
        {
            this.pnlSummary.Invalidate();
            this.telvarenFilmstrip.Invalidate();

            this.btnSensor.Enabled = ((FilmstripQueueController)this.mQueueController).IsAvailable;
            this.btnPC.Enabled = ((FilmstripPlaybackController)this.mPlaybackController).PlaybackAllowed;

            // Checked case by case: with only PC enabled the mode ends as Playback, and with only
            // Sensor enabled it ends as ResultsQueue. With neither enabled it ends as None. With
            // both enabled the current mode is kept, except that None becomes Playback.
            if (Mode == SolmetorFilmstripMode.ResultsQueue && !btnSensor.Enabled && btnPC.Enabled)
            {
                Mode = SolmetorFilmstripMode.Playback;
            }

            if (!btnPC.Enabled && Mode == SolmetorFilmstripMode.Playback && btnSensor.Enabled)
            {
                Mode = SolmetorFilmstripMode.ResultsQueue;
            }

            if (!btnSensor.Enabled && !btnPC.Enabled)
            {
                Mode = SolmetorFilmstripMode.None;
            }

            if (btnSensor.Enabled || btnPC.Enabled)
            {
                if (Mode == SolmetorFilmstripMode.None)
                {
                    if (btnPC.Enabled)
                    {
                        Mode = SolmetorFilmstripMode.Playback;
                    }
                    else if (btnSensor.Enabled)
                    {
                        Mode = SolmetorFilmstripMode.ResultsQueue;
                    }
                }
            }
        }

        /// <summary>
        /// Points the filmstrip at the active controller's current service and relays out for its
        /// size. It does nothing while no controller is active.
        /// </summary>
        public void UpdateService()
        {
            if (mController != null)
            {
                SizeSummaryArea();
                this.telvarenFilmstrip.ResultsQueue = this.mController.ResultsQueueService;
            }
        }

        /// <summary>
        /// Defines the display that will source the results thumbnails.
        /// </summary>
        public Cognex.InSight.Controls.Display.SolmetorInSightDisplay Display
        {
            get
            {
                return this.mDisplay;
            }
            // Moves the ReadOnlyChanged subscription from the old display to the new one and
            // passes the display to both controllers. It then rebinds the record buttons to the
            // new display's edit actions.
            set
            {
                // Removing a newly created delegate works because delegate equality compares
                // target and method.
                if (this.mDisplay != null)
                {
                    this.mDisplay.ReadOnlyChanged -= new EventHandler(this.mDisplay_ReadOnlyChanged);
                }
                this.mDisplay = value;

                if (this.mQueueController != null)
                {
                    this.mQueueController.Display = value;
                }

                if (this.mPlaybackController != null)
                {
                    this.mPlaybackController.Display = value;
                }

                BindRecordButtons();

                if (value != null)
                {
                    this.mDisplay.ReadOnlyChanged += new EventHandler(this.mDisplay_ReadOnlyChanged);
                }
            }
        }

        /// <summary>
        /// When the display turns read-only, the control switches to ResultsQueue mode unless it is
        /// already there.
        /// </summary>
        private void mDisplay_ReadOnlyChanged(object sender, EventArgs e)
        {
            if ((Mode != SolmetorFilmstripMode.ResultsQueue) && mDisplay.ReadOnly)
            {
                Mode = SolmetorFilmstripMode.ResultsQueue;
            }
        }

        /// <summary>
        /// Gets the <see cref="SolmetorResultsQueueDisplayAction"/> specified by the display.
        /// </summary>
        public SolmetorResultsQueueDisplayAction DisplayAction
        {
            // An enum-to-enum cast converts by underlying value, so the members of the two enums
            // must line up.
            get
            {
                return (SolmetorResultsQueueDisplayAction)this.mOptions.DisplayAction;
            }
        }

        /// <summary>
        /// Gets or sets the mode of the Results Queue display.
        /// </summary>
        public SolmetorFilmstripMode Mode
        {
            get
            {
                return this.mMode;
            }
            // Setting the current value returns early, so the controller is not disconnected and
            // reconnected. Each case sets Controller first and then toggles the source buttons and
            // the visible button sets.
            set
            {
                if (this.mMode == value)
                    return;

                this.mMode = value;

                switch (this.mMode)
                {
                    case SolmetorFilmstripMode.Playback:
                        this.Controller = this.mPlaybackController;
                        btnPC.Checked = true;
                        ShowButtons(RecordNavButtons);
                        ShowButtons(RecordCommandButtons);

                        btnSensor.Checked = false;
                        HideButtons(QueueNavButtons);
                        HideButtons(QueueCommandButtons);
                        break;
                    case SolmetorFilmstripMode.ResultsQueue:
                        // Controller is switched before ViewQueuedResultsChanged runs, so the
                        // toggle and caption reflect the queue controller's frozen and paused
                        // state rather than the previous controller's.
                        this.Controller = this.mQueueController;
                        btnSensor.Checked = true;
                        ShowButtons(QueueNavButtons);
                        ShowButtons(QueueCommandButtons);
                        ViewQueuedResultsChanged();

                        btnPC.Checked = false;
                        HideButtons(RecordNavButtons);
                        HideButtons(RecordCommandButtons);
                        break;
                    case SolmetorFilmstripMode.None:
                    default:
                        // Any value other than Playback or ResultsQueue clears the controller and
                        // hides all four button sets.
                        this.Controller = null;
                        btnSensor.Checked = false;
                        HideButtons(QueueNavButtons);
                        HideButtons(QueueCommandButtons);
                        btnPC.Checked = false;
                        HideButtons(RecordNavButtons);
                        HideButtons(RecordCommandButtons);
                        break;
                }
            }
        }

        /// <summary>
        /// Specify whether to disabled updates to the filmstrip.
        /// </summary>
        public bool BlockUpdates
        {
            get
            {
                return this.mBlockUpdates;
            }
            set
            {
                this.mBlockUpdates = value;
            }
        }

        /// <summary>
        /// Gets the index of the leftmost frame currently displayed.
        /// </summary>    
        public int FirstIndex
        {
            get
            {
                if (this.telvarenFilmstrip != null)
                {
                    // FirstIndex and FrameCount fall back to 0 if the filmstrip is missing.
                    // DrawSummaryFrames and DrawSummaryHighlight use both to find the span of
                    // visible thumbnails in the summary bar.
                    return this.telvarenFilmstrip.FirstThumbnailIndex;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets the number of frames currently displayed.
        /// </summary>    
        public int FrameCount
        {
            get
            {
                if (this.telvarenFilmstrip != null)
                {
                    // FrameCount reads MaxThumbnailsDisplayed. DrawSummaryFrames checks
                    // ThumbnailsDisplayed separately before it draws the viewport.
                    return this.telvarenFilmstrip.MaxThumbnailsDisplayed;
                }
                return 0;
            }
        }

        /// <summary>
        /// Gets or sets the index of the frame to be marked as the current trigger.
        /// </summary>
        public int HighlightIndex
        {
            get
            {
                // Returns the service's current results index, or -1 when there is no active
                // service. DrawSummaryHighlight draws nothing for a negative index.
                if ((this.mController != null) && (this.mController.ResultsQueueService != null))
                {
                    return this.mController.ResultsQueueService.ResultsIndex;
                }
                return -1;
            }
            set
            {
                // Accepts only a value that differs from the current index and lies in -1 to
                // QueueItemCount - 1. With 5 queued items, 5 is ignored and -1 is accepted. The
                // queue is frozen before the filmstrip shows the chosen result, and any exception
                // is discarded.
                if ((this.mController != null) && (this.mController.ResultsQueueService != null))
                {
                    try
                    {
                        // Reading QueueItemCount here also refreshes mStatus.
                        if ((value != this.mController.ResultsQueueService.ResultsIndex) && (value >= -1) && (value < this.QueueItemCount))
                        {
                            if (!this.mController.ResultsQueueService.IsFrozen)
                            {
                                this.mController.ResultsQueueService.FreezeQueue();
                            }
                            this.telvarenFilmstrip.DoShowSelectedResultsAction(value);
                        }
                    }
                    catch
                    {
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets whether the selected filmstrip result is frozen.
        /// </summary>
        public bool FilmstripFrozen
        {
            get
            {
                // Reports false when there is no active controller or service.
                return (this.mController != null) && (mController.ResultsQueueService != null) && this.mController.ResultsQueueService.IsFrozen;
            }
            set
            {
                // Calls FreezeQueue or UnfreezeQueue only when the requested state differs from
                // the service's state, and does nothing without a service.
                if ((this.mController != null) && (this.mController.ResultsQueueService != null))
                {
                    if (this.mController.ResultsQueueService.IsFrozen != value)
                    {
                        if (value == true)
                        {
                            this.mController.ResultsQueueService.FreezeQueue();
                        }
                        else
                        {
                            this.mController.ResultsQueueService.UnfreezeQueue();
                        }
                    }
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public global::Cognex.InSight.Controls.Filmstrip.SolmetorFilmstripResultsQueueOptions Options
        {
            get
            {
                return this.mOptions;
            }
            set
            {
                // Both controllers are told about the change even when one is inactive. The
                // filmstrip's LED style is then copied from the options, and both views are
                // repainted.
                this.mOptions = value;
                if (this.mQueueController != null)
                {
                    this.mQueueController.OnOptionsChanged();
                }
                if (this.mPlaybackController != null)
                {
                    this.mPlaybackController.OnOptionsChanged();
                }

                // This cast also converts by underlying value, so the two style enums must line
                // up.
                telvarenFilmstrip.StatusLevelStyle = (TelvarenStatusLevelStyle)mOptions.LedStyle;

                this.telvarenFilmstrip.Invalidate();
                pnlSummary.Invalidate();
            }
        }

        public int QueueSize
        {
            get
            {
                // Returns the service's maximum queue size, not the number of items in the queue.
                // SizeSummaryArea lays out one slot per unit of this size.
                if ((this.mController != null) && (this.mController.ResultsQueueService != null))
                {
                    return mController.ResultsQueueService.MaxQueueSize;
                }
                return 0;
            }
        }

        public int QueueItemCount
        {
            get
            {
                // Returns the length of a freshly fetched status array, or 0 when the service or
                // the array is null. Every read replaces mStatus.
                if ((this.mController != null) && (this.mController.ResultsQueueService != null))
                {
                    mStatus = this.mController.ResultsQueueService.GetStatus();
                    if (mStatus != null)
                    {
                        return mStatus.Length;
                    }
                    return 0;
                }
                return 0;
            }
        }

        public IFilmstripController Controller
        {
            get
            {
                return this.mController;
            }
            // Assigning the current controller does nothing. Otherwise the old controller is
            // marked disconnected before the new one is marked connected, the filmstrip is pointed
            // at the new service (or at null), and the summary is laid out again and repainted.
            set
            {
                if (value != this.mController)
                {
                    if (this.mController != null)
                    {
                        this.mController.Connected = false;
                    }

                    this.mController = value;

                    if (this.mController != null)
                    {
                        this.mController.Connected = true;
                        this.telvarenFilmstrip.ResultsQueue = this.mController.ResultsQueueService;
                    }
                    else
                    {
                        this.telvarenFilmstrip.ResultsQueue = null;
                    }

                    this.telvarenFilmstrip.Invalidate();

                    // The layout is recomputed after the switch because QueueSize now comes from
                    // the new controller's service.
                    SizeSummaryArea();
                    this.pnlSummary.Invalidate();
                }

            }
        }

        public bool ShowToolbar
        {
            get
            {
                return this.mShowToolbar;
            }
            set
            {
                // Only stores the flag; nothing in this control reads it apart from the getter.
                this.mShowToolbar = value;
            }
        }

        public bool LargeIcons
        {
            // The value is ignored.
            set
            {
            }
        }

        public SolmetorFilmstripState State
        {
            get
            {
                // Always reports Connected, whatever the mode or controller.
                return SolmetorFilmstripState.Connected;
            }
        }

        public bool UseSystemColors
        {
            get
            {
                return this.mOptions.UseSystemColors;
            }
            set
            {
                this.mOptions.UseSystemColors = value;
            }
        }

        /// <summary>
        /// Because this property is declared with new, the controller calls below run only when
        /// Visible is set through a FilmstripControl reference. Setting it through a Control
        /// reference bypasses them.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;

                if (this.mController != null)
                {
                    // Showing asks the controller to show the filmstrip and then rechecks the
                    // buttons and mode through UpdateFilmstrip. Hiding calls ResumeUpdates on the
                    // controller.
                    if (value)
                    {
                        this.mController.ShowFilmstrip();
                        this.UpdateFilmstrip();
                    }
                    else
                    {
                        this.mController.ResumeUpdates();
                    }
                }
            }
        }

        /// <summary>
        /// This setter and the other *Enabled setters below skip the call when the action is null,
        /// and otherwise enable or disable the action through SolmetorAction.SetEnabled.
        /// </summary>
        public bool LoadFirstEnabled
        {
            set
            {
                if (this.LoadFirst != null)
                {
                    SolmetorAction.SetEnabled(this.LoadFirst, value);
                }
            }
        }

        public bool LoadLastEnabled
        {
            set
            {
                if (this.LoadLast != null)
                {
                    SolmetorAction.SetEnabled(this.LoadLast, value);
                }
            }
        }

        public bool LoadNextEnabled
        {
            set
            {
                if (this.LoadNext != null)
                {
                    SolmetorAction.SetEnabled(this.LoadNext, value);
                }
            }
        }

        public bool LoadPreviousEnabled
        {
            set
            {
                if (this.LoadPrevious != null)
                {
                    SolmetorAction.SetEnabled(this.LoadPrevious, value);
                }
            }
        }


        public bool ViewQueuedResultsEnabled
        {
            set
            {
                if (this.ViewQueuedResults != null)
                {
                    SolmetorAction.SetEnabled(this.ViewQueuedResults, value);
                }
            }
        }

        /// <summary>
        /// Activates the ViewQueuedResults toggle when the queue is frozen or paused, and
        /// deactivates it otherwise. It then updates the freeze button caption. Both views are
        /// repainted even when no service is available.
        /// </summary>
        public void ViewQueuedResultsChanged()
        {
            if ((this.mController != null) && (this.mController.ResultsQueueService != null))
            {
                if ((this.mController.ResultsQueueService.IsFrozen) || (this.mController.ResultsQueueService.IsPaused))
                {
                    SolmetorActionToggle.SetActivated(this.ViewQueuedResults, true);
                }
                else
                {
                    SolmetorActionToggle.SetActivated(this.ViewQueuedResults, false);
                }

                UpdateFreezeContinueText();
            }

            this.pnlSummary.Invalidate();
            this.telvarenFilmstrip.Invalidate();
        }

        /// <summary>
        /// The caption follows IsFrozen alone. A queue that is paused but not frozen therefore
        /// shows Freeze while the toggle is activated.
        /// </summary>
        private void UpdateFreezeContinueText()
        {
            if ((this.mController != null) && (this.mController.ResultsQueueService != null))
            {
                if (mController.ResultsQueueService.IsFrozen)
                {
                    btnFreezeContinue.Text = Strings.Continue();
                }
                else
                {
                    btnFreezeContinue.Text = Strings.Freeze();
                }
            }
        }

        public bool DeleteResultEnabled
        {
            set
            {
                if (this.DeleteResult != null)
                {
                    SolmetorAction.SetEnabled(this.DeleteResult, value);
                }
            }
        }

        public bool ClearQueueEnabled
        {
            set
            {
                if (this.ClearQueue != null)
                {
                    SolmetorAction.SetEnabled(this.ClearQueue, value);
                }
            }
        }

        public bool SaveResultsEnabled
        {
            set
            {
                if (this.SaveQueuedResults != null)
                {
                    SolmetorAction.SetEnabled(this.SaveQueuedResults, value);
                }
            }
        }

        /// <summary>
        /// Disables only the summary panel and the filmstrip panel; the button panels stay as they
        /// are.
        /// </summary>
        public bool FilmstripEnabled
        {
            set
            {
                this.pnlSummary.Enabled = value;
                this.panelFill.Enabled = value;
            }
        }

        public bool ShowResults
        {
            get
            {
                return this.mShowResults;
            }
            set
            {
                this.mShowResults = value;
            }
        }

        #endregion

        /// <summary>
        /// Swaps the single record command button between its pause look and its play look. The
        /// play pair uses the same image indices that InitializeButtons assigned, so false restores
        /// the initial state. It does nothing after Dispose has nulled the array.
        /// </summary>
        public void SetPlayButton(bool playActive)
        {
            if (this.RecordCommandButtons != null)
            {
                if (playActive)
                {
                    this.RecordCommandButtons[0].DisabledImage = mImageSource.All_16x16.Images[326];
                    this.RecordCommandButtons[0].Image = mImageSource.All_16x16.Images[327];
                    this.RecordCommandButtons[0].Tooltip = Strings.Pause();
                }
                else
                {
                    this.RecordCommandButtons[0].DisabledImage = mImageSource.All_16x16.Images[322];
                    this.RecordCommandButtons[0].Image = mImageSource.All_16x16.Images[323];
                    this.RecordCommandButtons[0].Tooltip = Strings.Play();
                }
            }
        }

        private void LoadStatusLEDs()
        {
        }

        private void SetFilmSize()
        {
            this.Invalidate();
        }


        /// <summary>
        /// With system colors enabled, the active caption color picks one of three fixed tints, and
        /// any other caption color falls back to the first tint. With system colors off the result
        /// is black.
        /// </summary>
        private Color FilmstripColor()
        {
            if (UseSystemColors)
            {
                int rgb = SystemColors.ActiveCaption.ToArgb();
                // ToArgb puts alpha in the top byte. Masking with 0xffffff keeps only the RGB
                // bits, so the case labels match whatever the caption's alpha is.
                rgb = rgb & 0xffffff;

                switch (rgb)
                {
                    // light blue
                    case 21731:
                        return Color.FromArgb(141, 177, 230);

                    // klim green
                    case 9150825:
                        return Color.FromArgb(191, 204, 155);

                    // ms visio 2003 purple
                    case 12632256:
                        return Color.FromArgb(153, 151, 182);

                    // default
                    default:
                        return Color.FromArgb(141, 177, 230);
                }
            }

            return Color.FromArgb(0, 0, 0);
        }

        /// <summary>
        /// Must stay in step with FilmstripColor; it returns the same values as a TelvarenColor.
        /// </summary>
        private TelvarenColor FilmstripTelvarenColor()
        {
            if (UseSystemColors)
            {
                int rgb = SystemColors.ActiveCaption.ToArgb();
                rgb = rgb & 0xffffff;

                switch (rgb)
                {
                    // light blue
                    case 21731:
                        return new TelvarenColor(141, 177, 230);

                    // klim green
                    case 9150825:
                        return new TelvarenColor(191, 204, 155);

                    // ms visio 2003 purple
                    case 12632256:
                        return new TelvarenColor(153, 151, 182);

                    // default
                    default:
                        return new TelvarenColor(141, 177, 230);
                }
            }

            return new TelvarenColor(0, 0, 0);
        }

        private void DrawFilmstrip(Graphics gr)
        {
        }

        /// <summary>
        /// Draws a 310 by 20 red strip and then a row of 26 swatches of 10 by 10 pixels, one per
        /// listed system color, 5 pixels from the top.
        /// </summary>
        private void DrawSystemColors(Graphics gr)
        {
            Color[] colors = new Color[]
                {
                    SystemColors.ActiveBorder,
                    SystemColors.ActiveCaption,
                    SystemColors.ActiveCaptionText,
                    SystemColors.AppWorkspace,
                    SystemColors.Control,
                    SystemColors.ControlDark,
                    SystemColors.ControlDarkDark,
                    SystemColors.ControlLight,
                    SystemColors.ControlLightLight,
                    SystemColors.ControlText,
                    SystemColors.Desktop,
                    SystemColors.GrayText,
                    SystemColors.Highlight,
                    SystemColors.HighlightText,
                    SystemColors.HotTrack,
                    SystemColors.InactiveBorder,
                    SystemColors.InactiveCaption,
                    SystemColors.InactiveCaptionText,
                    SystemColors.Info,
                    SystemColors.InfoText,
                    SystemColors.Menu,
                    SystemColors.MenuText,
                    SystemColors.ScrollBar,
                    SystemColors.Window,
                    SystemColors.WindowFrame,
                    SystemColors.WindowText
                };

            SolidBrush redBrush = new SolidBrush(Color.Red);
            gr.FillRectangle(redBrush, 0, 0, 310, 20);

            int offset = 5;
            int row = 5;

            SolidBrush brush;
            for (int index = 0; index < 26; index++)
            {
                brush = new SolidBrush(colors[index]);

                // Each swatch moves 10 pixels right, plus 5 extra before indexes 0, 5, 10 and so
                // on, so the swatches come in groups of five with gaps between. Index 0 lands at x
                // 20, index 4 at 60 and index 5 at 75.
                offset += 10;
                if ((index % 5) == 0)
                {
                    offset += 5;
                }

                gr.FillRectangle(brush, offset, row, 10, 10);
            }
        }

        /// <summary>
        /// Computes the summary bar layout. The bar gets the summary panel width left over after
        /// pnlLeft and pnlRight, minus 2 pixels of padding on each side. If one queue slot per
        /// 2-pixel frame does not fit, several slots share a frame. Otherwise each slot gets its
        /// own frame, at most 15 pixels wide. The result is centered in the leftover width, and the
        /// frame width, frame count, results per frame and both rectangles are stored for the draw
        /// and hit-test code.
        /// </summary>
        private void SizeSummaryArea()
        {
            int count = QueueSize;

            int sumFramePadding = 2;    // 2 pixels on the right of each frame in the summary bar.
            int sumMinFrameWidth = 2;   // 2 pixels guaranteed space for every minimum summary bar frame.

            // A queue with no maximum size is laid out as if it held 10 slots.
            if (count == 0)
            {
                count = 10; // The default count is 10, if no count is specified by the results queue service.
            }

            int nAvail = pnlSummary.Width - (pnlLeft.Width + this.pnlRight.Width);

            // The count is stored before the early return below, so QueueStatusChanged compares
            // against the same count even when the layout is cleared.
            mSummaryCount = count;

            int realWidth = nAvail - (2 * sumFramePadding);

            // Ten pixels or less of usable width counts as no room. The layout is then cleared,
            // which makes the draw methods return early and GetFrame return -1.
            if (realWidth <= (5 * sumMinFrameWidth))
            {
                // not enough real estate for a summary area.
                mSummaryArea = new Rectangle(0, 0, 0, 0);
                mSummaryClient = new Rectangle(0, 0, 0, 0);
                mSummaryFrameWidth = 0;
                mSummaryResultsPerFrame = 0;
                return;
            }

            int minTotalFrameWidth;     // minimum width needed to draw one pixel width frames for each result.
            minTotalFrameWidth = count * sumMinFrameWidth;

            // Example: 500 slots in 300 pixels need 1000 pixels at 2 each, so this branch runs. It
            // gives 150 possible frames, 500 / 150 = 3 with a remainder, so 4 results per frame,
            // then 125 frames of 300 / 125 = 2 pixels, and the width is trimmed to 250.
            if (minTotalFrameWidth > realWidth)
            {
                // we need to multiplex more than one result into each frame in order to fit them all in.

                int frames = realWidth / sumMinFrameWidth;
                mSummaryResultsPerFrame = count / frames;
                if ((count % frames) > 0)
                {
                    mSummaryResultsPerFrame++;
                }

                // This is a ceiling division, so the last frame may hold fewer results than the
                // others.
                mSummaryFrameCount = count / mSummaryResultsPerFrame;
                if ((count % mSummaryResultsPerFrame) > 0)
                {
                    mSummaryFrameCount++;
                }

                mSummaryFrameWidth = realWidth / mSummaryFrameCount;
                // The width is trimmed to whole frames so the bar has no unused strip at its right
                // end.
                realWidth = mSummaryFrameCount * mSummaryFrameWidth;
            }
            else
            {
                // we'll allow arbitrarilly wide frames to span the entire width set aside for the summary.
                mSummaryResultsPerFrame = 1;
                mSummaryFrameCount = count;

                // Example: 20 slots in 400 pixels would be 20 pixels each, so the width is capped
                // at 15 × 20 = 300. In 250 pixels each slot would be 12 pixels with 10 left over,
                // so the width becomes 240.
                int maxFrameWidth = 15;
                if ((realWidth / mSummaryFrameCount) > maxFrameWidth)
                {
                    realWidth = maxFrameWidth * mSummaryFrameCount;
                }
                else
                {
                    int remainder = realWidth % mSummaryFrameCount;
                    realWidth -= remainder;
                }

                mSummaryFrameWidth = realWidth / mSummaryFrameCount;
            }

            //
            // Now that we've figured out the best possible size directly below, we need to center
            // it in the total space assigned to the summary display.
            //
            int width = realWidth + (2 * sumFramePadding);
            // The 2-pixel padding is added back, and the box is centered in the leftover width,
            // offset by pnlLeft.Width. With nAvail 300 and a 244-pixel box, it starts 28 pixels
            // right of pnlLeft.
            int locationX = pnlLeft.Width + ((nAvail - width) / 2);

            if (width > 0)
            {
                // The outer box keeps a 1-pixel margin at the top and bottom of pnlSummary, and
                // the client box is 2 pixels inside it on every side.
                mSummaryArea = new Rectangle(locationX, 1, width, pnlSummary.Height - 2);
                mSummaryClient = new Rectangle(mSummaryArea.X + sumFramePadding, mSummaryArea.Y + sumFramePadding, mSummaryArea.Width - (2 * sumFramePadding), mSummaryArea.Height - (2 * sumFramePadding));
            }
            else
            {
                mSummaryArea = new Rectangle(0, 0, 0, 0);
                mSummaryClient = new Rectangle(0, 0, 0, 0);
                mSummaryFrameWidth = 0;
                mSummaryResultsPerFrame = 0;
            }


            // The labels panel1, panel2 and panel3 print the widths of pnlLeft, pnlRight and
            // pnlSummary.
            Trace.WriteIf(mSwitch.TraceVerbose, Strings.NL("SizeSummaryArea: ") + width.ToString());
            Trace.WriteIf(mSwitch.TraceVerbose, Strings.NL(" panel1.Width: ") + this.pnlLeft.Width.ToString());
            Trace.WriteIf(mSwitch.TraceVerbose, Strings.NL(" panel2.Width: ") + this.pnlRight.Width.ToString());
            Trace.WriteLineIf(mSwitch.TraceVerbose, Strings.NL(" panel3.Width: ") + this.pnlSummary.Width.ToString());

            Trace.WriteIf(mSwitch.TraceVerbose, Strings.NL("QueueSize: ") + this.QueueSize.ToString());
            Trace.WriteLineIf(mSwitch.TraceVerbose, Strings.NL(" count: ") + count.ToString());
        }

        /// <summary>
        /// Draws the sunken two-pixel bevel around mSummaryArea. It skips drawing when updates are
        /// blocked, there is no Graphics, the queue size is 0 or there is no room for the bar.
        /// </summary>
        void DrawSummary(Graphics gr)
        {
            if (mBlockSummaryUpdates)
                return;

            if (gr == null)
                return;

            if (this.QueueSize == 0)
                return;

            if (this.mSummaryArea.Width == 0)
                return;

            Pen darkBorder = new Pen(SystemColors.ControlDark, 1.0f);
            Pen darkerBorder = new Pen(SystemColors.ControlDarkDark, 1.0f);
            Pen lightBorder = new Pen(SystemColors.ControlLight, 1.0f);
            Pen highBorder = new Pen(SystemColors.ControlLightLight, 1.0f);
            Pen highBorder2 = new Pen(Color.White, 1.0f);


            SolidBrush whiteBrush = new SolidBrush(Color.White);
            SolidBrush grayBrush = new SolidBrush(Color.LightGray);

            int x = this.mSummaryArea.X;
            int y = this.mSummaryArea.Y;
            int x2 = this.mSummaryArea.X + this.mSummaryArea.Width - 1;
            int y2 = this.mSummaryArea.Y + this.mSummaryArea.Height - 1;

            // Darker lines on the top and left and white or light lines on the bottom and right
            // make the box look recessed. The inner pair sits one pixel inside the outer pair.
            gr.DrawLine(darkerBorder, x, y, x2, y);
            gr.DrawLine(darkerBorder, x, y, x, y2);

            gr.DrawLine(darkBorder, x + 1, y + 1, x2 - 1, y + 1);
            gr.DrawLine(darkBorder, x + 1, y + 1, x + 1, y2 - 1);

            gr.DrawLine(highBorder2, x, y2, x2, y2);
            gr.DrawLine(highBorder2, x2, y, x2, y2);

            gr.DrawLine(lightBorder, x + 1, y2 - 1, x2 - 1, y2 - 1);
            gr.DrawLine(lightBorder, x2 - 1, y + 1, x2 - 1, y2 - 1);
            x = this.mSummaryClient.X;
            y = this.mSummaryClient.Y;

            darkBorder.Dispose();
            darkerBorder.Dispose();
            lightBorder.Dispose();
            highBorder.Dispose();
            highBorder2.Dispose();
            whiteBrush.Dispose();
            grayBrush.Dispose();
        }

        /// <summary>
        /// Fills one rectangle per summary frame for the items now in the queue. It then outlines
        /// the part of the bar that matches the thumbnails visible in the filmstrip, when the
        /// filmstrip cannot show the whole queue. The guards at the top match those of DrawSummary.
        /// </summary>
        private void DrawSummaryFrames(Graphics gr)
        {
            if (mBlockSummaryUpdates)
                return;

            if (gr == null)
                return;

            if (this.QueueSize == 0)
                return;

            if (this.mSummaryArea.Width == 0)
                return;

            int x;
            int y;

            SolidBrush blackBrush = new SolidBrush(Color.Black);

            int count = this.QueueItemCount;

            // Any exception stops the remaining frames from being filled and is discarded. The
            // viewport outline below is still drawn.
            try
            {
                // The loop steps by results per frame, so each pass paints one frame for the group
                // that starts at index. With 4 results per frame, index 8 paints frame 2 at 2 ×
                // mSummaryFrameWidth from the client's left edge.
                for (int index = 0; index < count; index += this.mSummaryResultsPerFrame)
                {
                    x = this.mSummaryClient.Left + (this.mSummaryFrameWidth * (index / this.mSummaryResultsPerFrame));
                    y = this.mSummaryClient.Top;

                    if (ShowResults)
                    {
                        // With results shown, the frame takes the color of the filmstrip's brush
                        // for that slot. With results hidden, every frame is black.
                        TelvarenColor finalColor = telvarenFilmstrip.GetBrushAtSlot(index).Color;
                        if (mSummaryResultsPerFrame > 1)
                        {
                            // multiple pixels correspond to this one, so multiplex proportionally across all of them.
                            int j;
                            int slotColor;
                            // When several slots share a frame, the one whose color has the
                            // highest red component wins. Red values of 0, 200 and 50 give the
                            // frame the 200 slot's color.
                            for (j = 1; j < mSummaryResultsPerFrame; j++)
                            {
                                slotColor = index + j;
                                TelvarenColor nextColor = telvarenFilmstrip.GetBrushAtSlot(slotColor).Color;
                                if (nextColor.R > finalColor.R)
                                {
                                    finalColor = nextColor;
                                }
                            }
                        }

                        SolidBrush diagColorBrush = new SolidBrush(Color.FromArgb(finalColor.R, finalColor.G, finalColor.B));
                        gr.FillRectangle(diagColorBrush, x, y, mSummaryFrameWidth, this.mSummaryClient.Height);
                        diagColorBrush.Dispose();
                    }
                    else
                    {
                        gr.FillRectangle(blackBrush, x, y, mSummaryFrameWidth, this.mSummaryClient.Height);
                    }
                }
            }
            catch (Exception)
            {
            }

            // The viewport outline is black when results are shown, so it stands out against
            // colored frames, and green when it is drawn over black frames.
            Pen framePen;
            if (ShowResults)
            {
                framePen = new Pen(Color.Black);
            }
            else
            {
                framePen = new Pen(Color.Green);
            }

            x = this.mSummaryClient.X;
            y = this.mSummaryClient.Y;

            // The outline is drawn only when the filmstrip holds fewer frames than the queue size,
            // so that it marks a part of the bar rather than all of it.
            bool bFilmstripFilled = this.FrameCount < this.QueueSize;

            if (bFilmstripFilled && (this.telvarenFilmstrip.ThumbnailsDisplayed > 0))
            {
                // Example with 1 result per frame and 12-pixel frames: FirstIndex 3 and FrameCount
                // 5 give frames 3 to 7. The outline starts 36 pixels into the client and is 60
                // pixels wide, drawn as a 59-pixel rectangle because DrawRectangle includes its
                // far edge.
                x = x + (this.mSummaryFrameWidth * (this.FirstIndex / this.mSummaryResultsPerFrame));
                int left = this.FirstIndex / this.mSummaryResultsPerFrame;
                int right = (this.FirstIndex + this.FrameCount - 1) / this.mSummaryResultsPerFrame;

                int wid = Math.Max((this.mSummaryFrameWidth * ((right - left) + 1)), this.mSummaryFrameWidth);

                Rectangle rect = new Rectangle(x, y, wid - 1, this.mSummaryClient.Height - 1);

                gr.DrawRectangle(framePen, rect);

                // A second, inner outline is added only when frames are wider than 2 pixels, so
                // narrow frames are not fully covered by the border.
                if (this.mSummaryFrameWidth > 2)
                {
                    rect.X += 1;
                    rect.Y += 1;
                    rect.Height -= 2;
                    rect.Width -= 2;
                    gr.DrawRectangle(framePen, rect);
                }
            }
            framePen.Dispose();
            blackBrush.Dispose();
        }

        /// <summary>
        /// Marks the frame that holds HighlightIndex in yellow. It returns early under the same
        /// conditions as the other draw methods, and also when there is no highlighted index.
        /// </summary>
        private void DrawSummaryHighlight(Graphics gr)
        {
            if (mBlockSummaryUpdates)
                return;

            if (gr == null)
                return;

            if (this.QueueSize == 0)
                return;

            if (this.mSummaryArea.Width == 0)
                return;

            if (this.HighlightIndex < 0)
                return;

            Pen framePen = new Pen(Color.Yellow, 1);
            SolidBrush blueBrush = new SolidBrush(Color.Yellow);

            int x = this.mSummaryClient.X;
            // Uses the same x rule as DrawSummaryFrames, so the mark lands on the frame that holds
            // the highlighted result.
            x += (this.mSummaryFrameWidth * (this.HighlightIndex / this.mSummaryResultsPerFrame));
            int y = this.mSummaryClient.Y;

            bool bFilmstripFilled = this.FrameCount < this.QueueSize;
            int width = this.mSummaryFrameWidth;

            // If our current highlighted frame is within the current thumbnail set
            if ((this.HighlightIndex >= this.FirstIndex) && (this.HighlightIndex < (this.FirstIndex + this.FrameCount)))
            {
                // At either end of the visible span the mark is narrowed by 2 pixels, so it stays
                // inside the double viewport outline. A 12-pixel frame at the first visible index
                // is drawn from x + 2 and is 10 pixels wide, or 8 pixels if it is also the last
                // visible one.
                if (this.HighlightIndex == this.FirstIndex)
                {
                    if (bFilmstripFilled && (this.mSummaryFrameWidth > 2))
                    {
                        x += 2;
                        width -= 2;
                    }
                }
                if (this.HighlightIndex == (this.FirstIndex + this.FrameCount - 1))
                {
                    if (bFilmstripFilled && (this.mSummaryFrameWidth > 2))
                    {
                        width -= 2;
                    }
                }

                // The mark is never narrower than 2 pixels.
                width = Math.Max(width, 2);

                // With results shown, only two lines at the top and two at the bottom are drawn,
                // so the frame's own color stays visible. With results hidden, the frame is filled
                // inside the outline instead.
                if (ShowResults)
                {
                    gr.DrawLine(framePen, x, y, x + width - 1, y);
                    gr.DrawLine(framePen, x, y + 1, x + width - 1, y + 1);
                    gr.DrawLine(framePen, x, y + this.mSummaryClient.Height - 2, x + width - 1, y + this.mSummaryClient.Height - 2);
                    gr.DrawLine(framePen, x, y + this.mSummaryClient.Height - 1, x + width - 1, y + this.mSummaryClient.Height - 1);
                }
                else
                {
                    if (this.mSummaryFrameWidth > 2)
                    {
                        gr.FillRectangle(blueBrush, x, y + 2, width, this.mSummaryClient.Height - 4);
                    }
                    else
                    {
                        gr.FillRectangle(blueBrush, x, y + 1, width, this.mSummaryClient.Height - 2);
                    }
                }
            }
            else // This is for our off-screen frame(s)
            {
                // A highlighted result outside the visible thumbnails gets three-line bars that
                // reach 2 pixels above and below the client box and 1 pixel past each side. With
                // results hidden, the whole frame is filled.
                if (ShowResults)
                {
                    x -= 1;
                    y -= 2;
                    width = mSummaryFrameWidth + 2;
                    int height = mSummaryClient.Height + 4;

                    gr.DrawLine(framePen, x, y, x + width, y);
                    gr.DrawLine(framePen, x, y + 1, x + width, y + 1);
                    gr.DrawLine(framePen, x, y + 2, x + width, y + 2);

                    gr.DrawLine(framePen, x, y + height - 1, x + width, y + height - 1);
                    gr.DrawLine(framePen, x, y + height - 2, x + width, y + height - 2);
                    gr.DrawLine(framePen, x, y + height - 3, x + width, y + height - 3);
                }
                else
                {
                    gr.FillRectangle(blueBrush, x, y, mSummaryFrameWidth, this.mSummaryClient.Height);
                }
            }

            framePen.Dispose();
            blueBrush.Dispose();
        }

        /// <summary>
        /// Darkens a color by reducing its brightness by shade × 0.017 while keeping its hue and
        /// saturation. Brightness 0.5 with shade 2 becomes 0.466. A color darker than 0.051 is
        /// first raised to 0.051, so shades up to 3 do not go below zero.
        /// </summary>
        private Color GetShade(Color color, int shade)
        {
            float fHue = color.GetHue();
            float fSat = color.GetSaturation();
            float fBrightness = color.GetBrightness();

            // We use a minimum brightness of 3 * fStepChange,
            // which leaves room for 3 full shades of reduction.
            float fStepChange = 0.017f;

            // Our target color cannot exceed this minimum,
            // so pin it to that value.
            if (3.0 * fStepChange > fBrightness)
            {
                fBrightness = 3.0f * fStepChange;
            }

            // Make the actual color calculation
            fBrightness -= shade * fStepChange;

            //return from our FromHSB2 method
            return FromHSB2(fHue, fSat, fBrightness);
        }

        /// <summary>
        /// Converts hue in degrees, saturation and brightness, each 0 to 1, to RGB by splitting the
        /// hue circle into six sectors. Within a sector one channel is B, one is B1 and the third
        /// is B2 or B3, depending on the fractional position.
        /// </summary>
        private Color FromHSB(float H, float S, float B)
        {
            int nR, nG, nB;

            // If S part of the color is 0, just return the B part. 
            //  We make the assumption that the color is 
            //  grey scale.
            if (S == 0.0)
            {
                nR = (int)(B * 255.0f);
                nG = (int)(B * 255.0f);
                nB = (int)(B * 255.0f);
            }
            // If we have a non-zero saturation, we'll need to 
            //  compute the color value. Note that we 
            //  use the HSB->RBG conversion to get this. 
            //  This part is more complicated than 
            //  RBG->HSB calculation.
            else
            {
                float B1, B2, B3, B4;

                // This is our H part of our HSL color - which ranges from 0-5
                float hue = (H / 360.0f) * 6.0f;

                // If hue is 6(360 degrees), it will be 
                //  zero'd out.
                if (hue == 6.0)
                    hue = 0.0f;

                // Make sure hue is int for the switch statement
                int nHue = (int)hue;
                // Example: H 90, S 1 and B 1 give hue 1.5, which is sector 1 with a fraction of
                // 0.5. So B1 = 0 and B2 = 0.5, and case 1 yields R 127 (0.5 × 255 truncated), G
                // 255 and B 0.
                B1 = B * (1.0f - S);
                B2 = B * (1.0f - S * (hue - nHue));
                B3 = B * (1.0f - S * (1.0f - (hue - nHue)));

                switch (nHue)
                {
                    case 0:
                        nR = (int)(B * 255.0f);
                        nG = (int)(B3 * 255.0f);
                        nB = (int)(B1 * 255.0f);
                        break;
                    case 1:
                        nR = (int)(B2 * 255.0f);
                        nG = (int)(B * 255.0f);
                        nB = (int)(B1 * 255.0f);
                        break;
                    case 2:
                        nR = (int)(B1 * 255.0f);
                        nG = (int)(B * 255.0f);
                        nB = (int)(B3 * 255.0f);
                        break;
                    case 3:
                        nR = (int)(B1 * 255.0f);
                        nG = (int)(B2 * 255.0f);
                        nB = (int)(B * 255.0f);
                        break;
                    case 4:
                        nR = (int)(B3 * 255.0f);
                        nG = (int)(B1 * 255.0f);
                        nB = (int)(B * 255.0f);
                        break;
                    default:
                        nR = (int)(B * 255.0f);
                        nG = (int)(B1 * 255.0f);
                        nB = (int)(B2 * 255.0f);
                        break;
                }
            }

            return Color.FromArgb(nR, nG, nB);
        }

        /// <summary>
        /// Converts hue in degrees, saturation and lightness to RGB using the HSL form that matches
        /// Color.GetBrightness and GetSaturation. Black is returned for zero lightness and grey for
        /// zero saturation. Every channel is clamped to 0 to 255 at the end, because Color.FromArgb
        /// throws for values outside that range.
        /// </summary>
        private Color FromHSB2(float H, float S, float B)
        {

            int nR, nG, nB;
            if (B <= 0.0)
            {
                nR = 0;
                nG = 0;
                nB = 0;
            }
            else if (S <= 0.0)
            {
                nR = (int)(B * 255.0f);
                nG = (int)(B * 255.0f);
                nB = (int)(B * 255.0f);
            }
            else
            {
                float temp1, temp2;
                // temp2 is the upper channel level and temp1 the lower one. Example: S 1 and L 0.5
                // give temp2 = 0.5 × 2 = 1 and temp1 = 0.
                if (B <= 0.5)
                {
                    temp2 = B * ((float)(1.0 + S));
                }
                else
                {
                    temp2 = B + S - B * S;
                }
                temp1 = 2 * B - temp2;

                H /= 360.0f;
                // The red, green and blue channels sample the hue a third of a turn ahead of, at,
                // and a third of a turn behind H, each wrapped into 0 to 1.
                float[] trgb = new float[] { H + 0.33333333f, H, H - 0.33333333f };

                for (int i = 0; i < 3; i++)
                {
                    if (trgb[i] < 0)
                        trgb[i] += 1.0f;
                    if (trgb[i] > 1)
                        trgb[i] -= 1.0f;
                    // The four branches ramp up from temp1, hold at temp2, ramp back down and then
                    // hold at temp1. For H 0 with the temps above, red samples 0.333 and gets
                    // temp2 (255), and green samples 0 and gets temp1 (0).
                    if ((6 * trgb[i]) < 1)
                    {
                        trgb[i] = temp1 + (temp2 - temp1) * trgb[i] * 6;
                    }
                    else if ((2 * trgb[i]) < 1)
                    {
                        trgb[i] = temp2;
                    }
                    else if ((3 * trgb[i]) < 2)
                    {
                        trgb[i] = temp1 + (temp2 - temp1) * (2.0f / 3.0f - trgb[i]) * 6;
                    }
                    else
                    {
                        trgb[i] = temp1;
                    }
                }

                nR = (int)(trgb[0] * 255);
                nG = (int)(trgb[1] * 255);
                nB = (int)(trgb[2] * 255);

            }

            // Pin to prevent overflows
            if (nR > 255)
                nR = 255;
            if (nG > 255)
                nG = 255;
            if (nB > 255)
                nB = 255;
            if (nR < 0)
                nR = 0;
            if (nG < 0)
                nG = 0;
            if (nB < 0)
                nB = 0;

            return Color.FromArgb(nR, nG, nB);
        }

        /// <summary>
        /// Maps an x position in pnlSummary to the first queue index of the summary frame under it.
        /// It returns -1 outside the outer box, or when there is no layout. The 2-pixel padding on
        /// the left maps to 0, and the padding on the right maps to the last item.
        /// </summary>
        int GetFrame(int x, int y)
        {
            if (this.mSummaryArea.Width == 0)
                return -1;
            if (x < this.mSummaryArea.X)
                return -1;
            if (x > this.mSummaryArea.Right)
                return -1;

            if (x < this.mSummaryClient.X)
                return 0;
            if (x > this.mSummaryClient.Right)
                return this.QueueItemCount - 1;

            // The summary area is never zero-width when this divides, because a cleared layout
            // makes the first test return -1 for every x.
            int pos = (x - this.mSummaryClient.X) / this.mSummaryFrameWidth;

            // Clamps positions past the end of the queue to the last item's index.
            if (pos > this.QueueItemCount)
                pos = this.QueueItemCount - 1;

            // With several results per frame, the frame position is scaled to the group's first
            // index. With client x 50, 2-pixel frames and 4 results per frame, x 61 falls in frame
            // 5, which gives index 20.
            if (this.mSummaryResultsPerFrame == 1)
                return pos;
            else if (this.mSummaryResultsPerFrame > 1)
                return pos * this.mSummaryResultsPerFrame;
            else
                return -1;
        }

        /// <summary>
        /// The override does not call the base method, so this control raises no Paint event of its
        /// own. The summary drawing happens in pnlSummary_Paint instead.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
        }

        /// <summary>
        /// After the layout is recomputed, the filmstrip's width is rounded down to a multiple of
        /// 50 and it is centered in panelFill. A 437-pixel panel gives a 400-pixel filmstrip at
        /// left 18, top 3.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.SizeSummaryArea();

            if (this.telvarenFilmstrip != null)
            {
                this.telvarenFilmstrip.Width = (panelFill.Width / 50) * 50;
                this.telvarenFilmstrip.Top = mButtonOffset;
                this.telvarenFilmstrip.Left = (panelFill.Width - telvarenFilmstrip.Width) / 2;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        #region Unused event handlers
        private void scrFilmstrip_ValueChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region Toolbar Action Handlers

        public SolmetorAction DeleteResult
        {
            get
            {
                return this._DeleteResult;
            }
        }

        private readonly SolmetorAction _DeleteResult;
        /// <summary>
        /// This method and the other Do* methods below forward to the active controller, and do
        /// nothing while Mode is None and no controller is set.
        /// </summary>
        private void DoDeleteResult()
        {
            if (this.mController != null)
            {
                this.mController.DeleteResult();
            }
        }

        public SolmetorAction ClearQueue
        {
            get
            {
                return this._ClearQueue;
            }
        }

        private readonly SolmetorAction _ClearQueue;
        private void DoClearQueue()
        {
            if (this.mController != null)
            {
                this.mController.ClearQueue();
            }
        }

        public SolmetorAction SaveQueuedResults
        {
            get
            {
                return this._SaveQueuedResults;
            }
        }

        private readonly SolmetorAction _SaveQueuedResults;
        private void DoSaveQueuedResults()
        {
            if (this.mController != null)
            {
                this.mController.SaveResults();
            }
        }

        public SolmetorAction LoadFirst
        {
            get
            {
                return this._LoadFirst;
            }
        }

        private readonly SolmetorAction _LoadFirst;
        private void DoLoadFirst()
        {
            if (this.mController != null)
            {
                this.mController.LoadFirst();
            }
        }

        public SolmetorAction LoadPrevious
        {
            get
            {
                return this._LoadPrevious;
            }
        }

        private readonly SolmetorAction _LoadPrevious;
        private void DoLoadPrevious()
        {
            if (this.mController != null)
            {
                this.mController.LoadPrevious();
            }
        }

        public SolmetorAction LoadNext
        {
            get
            {
                return this._LoadNext;
            }
        }

        private void DoLoadNext()
        {
            if (this.mController != null)
            {
                this.mController.LoadNext();
            }
        }

        private readonly SolmetorAction _LoadNext;
        public SolmetorAction LoadLast
        {
            get
            {
                return this._LoadLast;
            }
        }
        private readonly SolmetorAction _LoadLast;

        private void DoLoadLast()
        {
            if (this.mController != null)
            {
                this.mController.LoadLast();
            }
        }

        [SolmetorIconAttribute(2, 3, "Icons.ResultsQueue_16x16_high.png", "Icons.ResultsQueue_32x32_high.png", "Icons.ResultsQueue_16x16_low.bmp", "Icons.ResultsQueue_32x32_low.bmp")]
        public SolmetorActionToggle ViewQueuedResults
        {
            get
            {
                return this._ViewQueuedResults;
            }
        }

        private readonly SolmetorActionToggle _ViewQueuedResults;
        /// <summary>
        /// Asks the active controller to view the queued results, and does nothing when no
        /// controller is set.
        /// </summary>
        private void DoViewQueuedResults()
        {
            if (this.mController != null)
            {
                this.mController.ViewQueuedResults();
            }
        }

        /// <summary>
        /// Calls ResumeUpdates on the active controller, the same call the Visible setter makes
        /// when the control is hidden.
        /// </summary>
        private void DontViewQueuedResults()
        {
            if (this.mController != null)
            {
                this.mController.ResumeUpdates();
            }
        }
        #endregion

        private void fsSummary_Paint(object sender, PaintEventArgs e)
        {
            base.OnPaint(e);
            if (e.ClipRectangle.IsEmpty)
                return;

            Graphics gr = e.Graphics;

            this.DrawSummary(gr);
            this.DrawSummaryFrames(gr);
            this.DrawSummaryHighlight(gr);
        }

        /// <summary>
        /// btnPC and btnSensor simply switch Mode. The Mode setter ignores clicks on the source
        /// that is already active.
        /// </summary>
        private void btnPC_Click(object sender, System.EventArgs e)
        {
            this.Mode = SolmetorFilmstripMode.Playback;
        }

        private void btnSensor_Click(object sender, System.EventArgs e)
        {
            this.Mode = SolmetorFilmstripMode.ResultsQueue;
        }

        /// <summary>
        /// Draws in layers: bevel first, then the frames and viewport outline, and the highlight
        /// last so it sits on top. An empty clip rectangle skips all three.
        /// </summary>
        private void pnlSummary_Paint(object sender, PaintEventArgs e)
        {
            Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("Summary_Paint"));
            base.OnPaint(e);
            if (e.ClipRectangle.IsEmpty)
                return;

            Graphics gr = e.Graphics;

            this.DrawSummary(gr);
            this.DrawSummaryFrames(gr);
            this.DrawSummaryHighlight(gr);
        }

        /// <summary>
        /// Resize, SizeChanged and Layout on pnlSummary each recompute the summary geometry and
        /// repaint, so the stored rectangles stay in step with the panel's current size.
        /// </summary>
        private void pnlSummary_Resize(object sender, EventArgs e)
        {
            Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("pnlSummary_Resize"));
            SizeSummaryArea();
            pnlSummary.Invalidate();
        }

        private void pnlSummary_SizeChanged(object sender, EventArgs e)
        {
            Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("pnlSummary_SizeChanged"));
            SizeSummaryArea();
            pnlSummary.Invalidate();
        }

        private void pnlSummary_Layout(object sender, LayoutEventArgs e)
        {
            Trace.WriteLineIf(mSwitch.TraceInfo, Strings.NL("pnlSummary_Layout"));
            SizeSummaryArea();
            pnlSummary.Invalidate();
        }

        /// <summary>
        /// A click inside the summary bar selects the first result of the frame under the pointer.
        /// Through the HighlightIndex setter this freezes the queue and shows that result in the
        /// filmstrip. Clicks outside the bar give -1 and are ignored.
        /// </summary>
        private void pnlSummary_Click(object sender, EventArgs e)
        {
            int index = GetFrame(((MouseEventArgs)e).X, ((MouseEventArgs)e).Y);
            if (index >= 0)
            {
                this.HighlightIndex = index;
            }
            
        }
    }
}
