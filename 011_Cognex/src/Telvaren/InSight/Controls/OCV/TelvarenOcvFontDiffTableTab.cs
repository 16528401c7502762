/*
 * Shows a font-trainer confusion table as a grid, with a threshold stepper, a scoring-mode
 * selector, two character images with their labels, and a warning count. BuildGrid turns a table
 * of text views into grid rows, where the first row holds the headers and the first column holds
 * the row names. Each grid cell keeps a link back to its view, and each view is subscribed to so
 * that cell colors follow the view's background. Every non-empty build stamps its views with a
 * fresh grid ID, and a view carrying an older ID unsubscribes itself the next time it is
 * invalidated. Threshold edits, scoring-mode changes and cell selections are passed to the
 * trainer's controller. The public properties refresh the matching labels and images whenever they
 * are set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight.Internal;


namespace Cognex.Telvaren.InSight.Controls.OCV
{
    internal class TelvarenOcvFontDiffTableTab : TelvarenControl
    {
        #region Constants

        /// <summary>
        /// Tag key under which each text view stores the grid cell built for it;
        /// TextView_Invalidated reads it back to recolor that cell.
        /// </summary>
        private const string TelvarenTextViewGridCellTagKey = "TelvarenOcvGridCell";
        /// <summary>
        /// Tag key holding the ID of the build that subscribed the view; it is compared with
        /// _currentGridID to detect views from a grid that has since been rebuilt.
        /// </summary>
        private const string TelvarenTextViewCurrentGridID = "TelvarenOcvTextViewGuid";

        /// <summary>
        /// Inclusive bounds for the threshold. AdjustThreshold clamps to them, the edit dialog is
        /// given them, and UpdateHighlightDifferencesValue disables the step buttons when the value
        /// reaches either one.
        /// </summary>
        private const int MinConfusionThreshold = 0;
        private const int MaxConfusionThreshold = 100;

        #endregion Constants

        #region Private Members

        private readonly TelvarenOcvOcrFontTrainerScreen _trainer;

        /// <summary>
        /// Starts at 0. The property setter does no clamping, so only AdjustThreshold and the edit
        /// dialog's bounds keep the value within 0..100.
        /// </summary>
        private int _confusionThreshold;
        
        private SolmetorOcvFontTrainer.Character _firstSelectedConfusionCharacter;
        private SolmetorOcvFontTrainer.Character _secondSelectedConfusionCharacter;

        private string _selectedConfusionItemTag;

        private int _warningCount;
        #endregion Private Members

        #region Public Properties

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool UseSpeedScoring
        {
            get
            {
                // Index 0 of the selector means speed scoring and any other index means the other
                // mode; the setter maps true to index 0 and false to index 1.
                return (optScoringMode.SelectedIndex == 0);
            }
            set
            {
                optScoringMode.SelectedIndex = value ? 0 : 1;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int ConfusionThreshold
        {
            get
            {
                return _confusionThreshold;
            }
            // Refreshes the button text and the step buttons but does not notify the controller,
            // so callers that need the controller informed must call OnConfusionThresholdChanged
            // themselves, as AdjustThreshold does.
            set
            {
                _confusionThreshold = value;

                UpdateHighlightDifferencesValue();
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorOcvFontTrainer.Character FirstSelectedConfusionCharacter
        {
            get
            {
                return _firstSelectedConfusionCharacter;
            }
            // Setting null, or a character that has no image, clears the image label; otherwise
            // the character's image is scaled to the label's current width and height.
            set
            {
                _firstSelectedConfusionCharacter = value;
                
                SetCharacterImage(_firstSelectedConfusionCharacter, lblFirstCharacterImage);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorOcvFontTrainer.Character SecondSelectedConfusionCharacter
        {
            get
            {
                return _secondSelectedConfusionCharacter;
            }
            set
            {
                _secondSelectedConfusionCharacter = value;

                SetCharacterImage(_secondSelectedConfusionCharacter, lblSecondCharacterImage);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string SelectedConfusionItemTag
        {
            get
            {
                return _selectedConfusionItemTag;
            }
            // Only a two-character tag fills the labels, one character each: "8B" shows 8 and B. A
            // tag of any other length blanks both labels.
            set
            {
                _selectedConfusionItemTag = value;

                if (_selectedConfusionItemTag.Length == 2)
                {
                    lblFirstCharacterLabel.Text = _selectedConfusionItemTag[0].ToString();
                    lblSecondCharacterLabel.Text = _selectedConfusionItemTag[1].ToString();
                }
                else
                {
                    lblFirstCharacterLabel.Text = string.Empty;
                    lblSecondCharacterLabel.Text = string.Empty;
                }
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int WarningCount
        {
            get
            {
                return _warningCount;
            }
            set
            {
                _warningCount = value;

                // The singular format is used only for exactly 1, so 0 and 2 both use the plural;
                // for example, 3 formats the plural string with 3.
                lblWarningCount.Text = string.Format(value == 1 ? Strings.OcvConfusionWarning : Strings.OcvConfusionWarnings, _warningCount);
            }
        }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Sets the initial threshold text and button states; because the threshold starts at 0,
        /// the decrease button starts out disabled.
        /// </summary>
        public TelvarenOcvFontDiffTableTab(TelvarenOcvOcrFontTrainerScreen trainer)
        {
            InitializeComponent();

            _trainer = trainer;

            UpdateHighlightDifferencesValue();
        }
        #endregion Constructors

        #region Overrides

        /// <summary>
        /// The cutoff is 375 pixels, and the Visible checks make each toggle happen only when the
        /// height crosses that cutoff, not on every resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Hide the warnings below when space is too small, so they don't overlap
            if (Height < 375 && telvarenLabel2.Visible)
            {
                telvarenLabel2.Visible = false;
                lblWarningCount.Visible = false;
            }
            else if (Height >= 375 && !telvarenLabel2.Visible)
            {
                telvarenLabel2.Visible = true;
                lblWarningCount.Visible = true;
            }
        }
        #endregion Overrides
        
        /// <summary>
        /// ID of the most recent non-empty build; it stays empty until the first such build.
        /// </summary>
        private string _currentGridID = string.Empty;

        /// <summary>
        /// Column 0 of every row holds the row name and items.Rows[0] holds the headers, and both
        /// are peeled off. A table of N columns therefore gives N-1 headers and N-1 cells per row.
        /// For example, a 3x3 table yields two headers, two rows and four cells. Any exception is
        /// logged and not rethrown.
        /// </summary>
        public void BuildGrid(TelvarenOcvGridTable items)
        {
            try
            {
                if (items.Count == 0)
                {
                    // An empty table clears the grid and returns without generating a new grid ID.
                    telvarenGridViewControl.InitializeGrid(new List<string>(0), new List<TelvarenGridRow>(0), new Size(0, 0));
                    return;
                }

                // A new ID for each build lets views still subscribed from earlier builds
                // recognize that they are stale.
                _currentGridID = TelvarenOcvUtilities.CreateUniqueID();

                telvarenGridViewControl.PullBackColorFromCell = true;
                TelvarenView[] headers = items.Rows[0];
                List<TelvarenView[]> rows = new List<TelvarenView[]>(items.Rows.Count);

                // Starts at 1 to skip the header row.
                for (int i = 1; i < items.Rows.Count; i++)
                {
                    rows.Add(items.Rows[i]);
                }

                List<string> gridHeaders = new List<string>(headers.Length);
                // Every header view is cast to TelvarenTextView by the foreach; a header of any
                // other view type throws and is logged by the catch below.
                foreach (TelvarenTextView textView in headers)
                {
                    gridHeaders.Add(textView.Text);
                }
                // Drops the header above the row-name column so the remaining headers line up with
                // the data cells.
                gridHeaders.RemoveAt(0);

                List<TelvarenGridRow> gridRows = new List<TelvarenGridRow>(rows.Count);
                foreach (TelvarenView[] itemRow in rows)
                {
                    TelvarenGridRow gridRow = new TelvarenGridRow(((TelvarenTextView)itemRow[0]).Text);
                    // Starts at 1 because column 0 has already become the row name.
                    for (int i = 1; i < itemRow.Length; i++)
                    {
                        TelvarenTextView view = itemRow[i] as TelvarenTextView;

                        TelvarenGridCell cell = new TelvarenGridCell(view.Text);
                        // The cell copies the view's current background; later changes arrive
                        // through TextView_Invalidated.
                        cell.Color = view.Background;
                        // Links both ways: cell.Tag lets a cell selection find its view, and the
                        // view's tag lets an invalidation find its cell.
                        cell.Tag = view;
                        view.SetTag(TelvarenTextViewGridCellTagKey, cell);
                        view.SetTag(TelvarenTextViewCurrentGridID, _currentGridID);
                        view.Invalidated += TextView_Invalidated;

                        gridRow.AddCell(cell);
                    }

                    gridRows.Add(gridRow);
                }

                telvarenGridViewControl.InitializeGrid(gridHeaders, gridRows, new Size(60, 60));
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("BuildGrid", ex);
            }
        }

        #region Private methods
        /// <summary>
        /// Updates the displayed value of the highlight differences threshold.
        /// </summary>
        private void UpdateHighlightDifferencesValue()
        {
            btnEdit.Text = ConfusionThreshold.ToString();

            btnIncrease.Enabled = (ConfusionThreshold < MaxConfusionThreshold);
            btnDecrease.Enabled = (ConfusionThreshold > MinConfusionThreshold);
        }

        /// <summary>
        /// Changes the highlights threshold and calls the update graphics.
        /// </summary>
        /// <param name="amount">The amount to change the threshold by.</param>
        private void AdjustThreshold(int amount)
        {
            // Clamps the sum, so 100 + 1 stays 100 and 0 - 1 stays 0. The controller is still
            // notified even when the clamped value is unchanged.
            int newThresh = ConfusionThreshold + amount;
            newThresh = Math.Max(newThresh, MinConfusionThreshold);
            newThresh = Math.Min(newThresh, MaxConfusionThreshold);

            ConfusionThreshold = newThresh;

            // MTrain_UseMax
            _trainer.Controller.OnConfusionThresholdChanged();
        }

        private void SetCharacterImage(SolmetorOcvFontTrainer.Character character, TelvarenLabel imageControl)
        {
            if (character != null)
            {
                ISolmetorImageBuffer solmetorImageBuffer = character.GetImage();
                if (solmetorImageBuffer != null)
                {
                    Image image = TelvarenOcvUtilities.ScaleImageToFit(solmetorImageBuffer, imageControl.Width, imageControl.Height);
                    imageControl.Image = image;
                }
                else
                {
                    imageControl.Image = null;
                }
            }
            else
            {
                imageControl.Image = null;
            }
        }

        /// <summary>
        /// Event that is raised when the Text View grid is invalidated. This control processes
        /// it by causing the grid control to recalculate its background color for that particular cell.
        /// A precondition for receiving this event is that the text view had its Changed property set to true
        /// by the controller.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextView_Invalidated(object sender, TelvarenInvalidatedEventArgs e)
        {
            try
            {
                TelvarenTextView textView = sender as TelvarenTextView;
                if (textView != null)
                {
                    // A view tagged with an older build ID unsubscribes and is ignored, so a
                    // rebuilt grid is not recolored by views from earlier builds.
                    string currentGridID = textView.GetTag(TelvarenTextViewCurrentGridID) as string;
                    if (!_currentGridID.Equals(currentGridID))
                    {
                        textView.Invalidated -= TextView_Invalidated;
                        return;
                    }

                    // Only the cell's color is updated; its text stays as it was at build time.
                    TelvarenGridCell cell = textView.GetTag(TelvarenTextViewGridCellTagKey) as TelvarenGridCell;
                    if (cell != null)
                    {
                        cell.Color = textView.Background;
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("TextView_Invalidated", ex);
            }
        }

        private void OnEditConfusionThresholdClick(object sender, EventArgs e)
        {
            // The editor is seeded with the current threshold and the Min/Max bounds, and the
            // callback below runs when the edit ends.
            ITelvarenEditService service = (ITelvarenEditService)_trainer.ScreenContainer.GetService(typeof(ITelvarenEditService));
            TelvarenEditableNumber editNumber = new TelvarenEditableNumber(new TelvarenDynamicValue<double>("EditNumberValue"),
                                                                 _confusionThreshold, _confusionThreshold, "", MinConfusionThreshold, MaxConfusionThreshold, 1, 0);

            service.BeginEdit(editNumber, TelvarenDialogResult.Cancel, "",
                                      (result) =>
                                      {
                                          try
                                          {
                                              // Only OK or Save applies the value; any other
                                              // result leaves the threshold alone. The cast
                                              // truncates the double, so 42.9 becomes 42.
                                              if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.Save)
                                              {
                                                  ConfusionThreshold = (int)editNumber.Value;

                                                  // MTrain_UseMax
                                                  _trainer.Controller.OnConfusionThresholdChanged();
                                              }
                                          }
                                          catch (Exception ex)
                                          {
                                              TelvarenApplication.LogCriticalException("OnEditConfusionThresholdClick", ex);
                                          }
                                      });
        }

        private void optScoringMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Passes the mode as read back from the selector: true for index 0.
                _trainer.Controller.OnScoringModeOptionChanged(UseSpeedScoring);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("optScoringMode_SelectedIndexChanged", ex);
            }
        }

        private void telvarenGridViewControl_SelectedCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Cleared selections, and cells whose Tag is not a text view, are ignored.
                if (telvarenGridViewControl.SelectedCell != null)
                {
                    TelvarenTextView textView = telvarenGridViewControl.SelectedCell.Tag as TelvarenTextView;
                    if (textView != null)
                    {
                        _trainer.Controller.OnConfusionCellSelected(textView);
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("telvarenGridViewControl_SelectedCellChanged", ex);
            }
        }

        private void btnIncrease_Click(object sender, EventArgs e)
        {
            try
            {
                // Steps up by 1; AdjustThreshold clamps the value and notifies the controller.
                AdjustThreshold(1);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnIncrease_Click", ex);
            }
        }

        private void btnDecrease_Click(object sender, EventArgs e)
        {
            try
            {
                // Steps down by 1, with the same clamping and controller notification as the
                // increase button.
                AdjustThreshold(-1);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnDecrease_Click", ex);
            }
        }


        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and styles the child controls, applies the localized layout from resources, and
        /// wires the selector, the three buttons and the grid to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager TelvarenOcvFontDiffTableTab_Resource = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenOcvFontDiffTableTab));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new Cognex.Telvaren.Controls.TelvarenSelectionOption();
            this.optScoringMode = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.telvarenLabel1 = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.telvarenLabel5 = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.telvarenLabel6 = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblFirstCharacterImage = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblSecondCharacterImage = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblFirstCharacterLabel = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblSecondCharacterLabel = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.telvarenLabel2 = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblWarningCount = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.btnDecrease = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnIncrease = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnEdit = new Cognex.Telvaren.Controls.TelvarenButton();
            this.telvarenGridViewControl = new Cognex.Telvaren.Controls.TelvarenGridControl();
            this.SuspendLayout();
            // 
            // optScoringMode
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.optScoringMode, "optScoringMode");
            this.optScoringMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.optScoringMode.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption1.Image = null;
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 0;
            telvarenSelectionOption2.Image = null;
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 1;
            this.optScoringMode.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
            telvarenSelectionOption1,
            telvarenSelectionOption2};
            this.optScoringMode.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.optScoringMode.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Top));
            this.optScoringMode.MaxSelections = 2;
            this.optScoringMode.Name = "optScoringMode";
            this.optScoringMode.RenderVertical = false;
            this.optScoringMode.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.optScoringMode.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.optScoringMode.SelectedIndex = 0;
            this.optScoringMode.SelectedValue = 0;
            this.optScoringMode.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter));
            this.optScoringMode.SelectedIndexChanged += new System.EventHandler(this.optScoringMode_SelectedIndexChanged);
            // 
            // telvarenLabel1
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.telvarenLabel1, "telvarenLabel1");
            this.telvarenLabel1.BackColor = System.Drawing.Color.Transparent;
            this.telvarenLabel1.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
            this.telvarenLabel1.Border.IndentSize = 0;
            this.telvarenLabel1.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.telvarenLabel1.TelvarenImage = null;
            this.telvarenLabel1.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenLabel1.Image = null;
            this.telvarenLabel1.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Top));
            this.telvarenLabel1.Name = "telvarenLabel1";
            this.telvarenLabel1.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            // 
            // telvarenLabel5
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.telvarenLabel5, "telvarenLabel5");
            this.telvarenLabel5.BackColor = System.Drawing.Color.Transparent;
            this.telvarenLabel5.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
            this.telvarenLabel5.Border.IndentSize = 0;
            this.telvarenLabel5.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.telvarenLabel5.TelvarenImage = null;
            this.telvarenLabel5.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenLabel5.Image = null;
            this.telvarenLabel5.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Top));
            this.telvarenLabel5.Name = "telvarenLabel5";
            this.telvarenLabel5.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            // 
            // telvarenLabel6
            // 
            this.telvarenLabel6.BackColor = System.Drawing.Color.Transparent;
            this.telvarenLabel6.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
            this.telvarenLabel6.Border.IndentSize = 0;
            this.telvarenLabel6.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.telvarenLabel6.TelvarenImage = null;
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.telvarenLabel6, "telvarenLabel6");
            this.telvarenLabel6.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenLabel6.Image = null;
            this.telvarenLabel6.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Top));
            this.telvarenLabel6.Name = "telvarenLabel6";
            this.telvarenLabel6.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            // 
            // lblFirstCharacterImage
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.lblFirstCharacterImage, "lblFirstCharacterImage");
            this.lblFirstCharacterImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblFirstCharacterImage.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
            this.lblFirstCharacterImage.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblFirstCharacterImage.TelvarenImage = null;
            this.lblFirstCharacterImage.Image = null;
            this.lblFirstCharacterImage.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter));
            this.lblFirstCharacterImage.Name = "lblFirstCharacterImage";
            this.lblFirstCharacterImage.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            // 
            // lblSecondCharacterImage
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.lblSecondCharacterImage, "lblSecondCharacterImage");
            this.lblSecondCharacterImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblSecondCharacterImage.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
            this.lblSecondCharacterImage.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblSecondCharacterImage.TelvarenImage = null;
            this.lblSecondCharacterImage.Image = null;
            this.lblSecondCharacterImage.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter));
            this.lblSecondCharacterImage.Name = "lblSecondCharacterImage";
            this.lblSecondCharacterImage.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            // 
            // lblFirstCharacterLabel
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.lblFirstCharacterLabel, "lblFirstCharacterLabel");
            this.lblFirstCharacterLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblFirstCharacterLabel.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
            this.lblFirstCharacterLabel.Border.IndentSize = 1;
            this.lblFirstCharacterLabel.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblFirstCharacterLabel.TelvarenImage = null;
            this.lblFirstCharacterLabel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblFirstCharacterLabel.Image = null;
            this.lblFirstCharacterLabel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Top));
            this.lblFirstCharacterLabel.Name = "lblFirstCharacterLabel";
            this.lblFirstCharacterLabel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            // 
            // lblSecondCharacterLabel
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.lblSecondCharacterLabel, "lblSecondCharacterLabel");
            this.lblSecondCharacterLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblSecondCharacterLabel.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
            this.lblSecondCharacterLabel.Border.IndentSize = 1;
            this.lblSecondCharacterLabel.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.lblSecondCharacterLabel.TelvarenImage = null;
            this.lblSecondCharacterLabel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblSecondCharacterLabel.Image = null;
            this.lblSecondCharacterLabel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Top));
            this.lblSecondCharacterLabel.Name = "lblSecondCharacterLabel";
            this.lblSecondCharacterLabel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            // 
            // telvarenLabel2
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.telvarenLabel2, "telvarenLabel2");
            this.telvarenLabel2.BackColor = System.Drawing.Color.Transparent;
            this.telvarenLabel2.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
            this.telvarenLabel2.Border.IndentSize = 0;
            this.telvarenLabel2.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.telvarenLabel2.TelvarenImage = null;
            this.telvarenLabel2.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.telvarenLabel2.Image = null;
            this.telvarenLabel2.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Top));
            this.telvarenLabel2.Name = "telvarenLabel2";
            this.telvarenLabel2.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            // 
            // lblWarningCount
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.lblWarningCount, "lblWarningCount");
            this.lblWarningCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblWarningCount.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
            this.lblWarningCount.Border.IndentSize = 1;
            this.lblWarningCount.TelvarenImage = null;
            this.lblWarningCount.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblWarningCount.Image = null;
            this.lblWarningCount.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Top));
            this.lblWarningCount.Name = "lblWarningCount";
            this.lblWarningCount.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter)));
            // 
            // btnDecrease
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.btnDecrease, "btnDecrease");
            this.btnDecrease.AutoRepeatDelay = 500;
            this.btnDecrease.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnDecrease.TelvarenDisabledImage = null;
            this.btnDecrease.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnDecrease.DisabledImage = null;
            this.btnDecrease.Image = global::Cognex.Telvaren.InSight.Resources.arrowDown;
            this.btnDecrease.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter));
            this.btnDecrease.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnDecrease.Latched = false;
            this.btnDecrease.Name = "btnDecrease";
            this.btnDecrease.Pushed = false;
            this.btnDecrease.PushedBackgroundImage = null;
            this.btnDecrease.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter));
            this.btnDecrease.TextDecoration.DropShadow = true;
            this.btnDecrease.Click += new System.EventHandler(this.btnDecrease_Click);
            // 
            // btnIncrease
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.btnIncrease, "btnIncrease");
            this.btnIncrease.AutoRepeatDelay = 500;
            this.btnIncrease.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnIncrease.TelvarenDisabledImage = null;
            this.btnIncrease.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnIncrease.DisabledImage = null;
            this.btnIncrease.Image = global::Cognex.Telvaren.InSight.Resources.arrowUp;
            this.btnIncrease.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter));
            this.btnIncrease.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnIncrease.Latched = false;
            this.btnIncrease.Name = "btnIncrease";
            this.btnIncrease.Pushed = false;
            this.btnIncrease.PushedBackgroundImage = null;
            this.btnIncrease.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter));
            this.btnIncrease.TextDecoration.DropShadow = true;
            this.btnIncrease.Click += new System.EventHandler(this.btnIncrease_Click);
            // 
            // btnEdit
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.BackColor = System.Drawing.Color.Gainsboro;
            this.btnEdit.TelvarenButtonImage = null;
            this.btnEdit.TelvarenDisabledImage = null;
            this.btnEdit.DisabledImage = null;
            this.btnEdit.ForeColor = System.Drawing.Color.Black;
            this.btnEdit.Image = null;
            this.btnEdit.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Top));
            this.btnEdit.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnEdit.Latched = false;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Pushed = false;
            this.btnEdit.PushedBackgroundImage = null;
            this.btnEdit.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.HorizontalCenter));
            this.btnEdit.TextDecoration.DropShadow = true;
            this.btnEdit.Click += new System.EventHandler(this.OnEditConfusionThresholdClick);
            // 
            // telvarenGridViewControl
            // 
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this.telvarenGridViewControl, "telvarenGridViewControl");
            this.telvarenGridViewControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.telvarenGridViewControl.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Outset;
            this.telvarenGridViewControl.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Rectangle;
            this.telvarenGridViewControl.CellBackColor = System.Drawing.Color.LightGray;
            this.telvarenGridViewControl.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.telvarenGridViewControl.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)(Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Top));
            this.telvarenGridViewControl.Name = "telvarenGridViewControl";
            this.telvarenGridViewControl.PullBackColorFromCell = true;
            this.telvarenGridViewControl.SelectionColor = System.Drawing.Color.LightYellow;
            this.telvarenGridViewControl.ShowGridLines = true;
            this.telvarenGridViewControl.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.SingleLine | Cognex.Telvaren.Drawing.TelvarenAlignment.Left)));
            this.telvarenGridViewControl.SelectedCellChanged += new System.EventHandler(this.telvarenGridViewControl_SelectedCellChanged);
            // 
            // TelvarenOcvFontDiffTableTab
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.telvarenGridViewControl);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnDecrease);
            this.Controls.Add(this.btnIncrease);
            this.Controls.Add(this.lblWarningCount);
            this.Controls.Add(this.telvarenLabel2);
            this.Controls.Add(this.lblSecondCharacterLabel);
            this.Controls.Add(this.lblFirstCharacterLabel);
            this.Controls.Add(this.lblSecondCharacterImage);
            this.Controls.Add(this.lblFirstCharacterImage);
            this.Controls.Add(this.telvarenLabel6);
            this.Controls.Add(this.telvarenLabel5);
            this.Controls.Add(this.telvarenLabel1);
            this.Controls.Add(this.optScoringMode);
            this.Name = "TelvarenOcvFontDiffTableTab";
            TelvarenOcvFontDiffTableTab_Resource.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        internal TelvarenSelector optScoringMode;
        internal TelvarenLabel telvarenLabel1;
        internal TelvarenLabel telvarenLabel5;
        internal TelvarenLabel telvarenLabel6;
        internal TelvarenLabel lblFirstCharacterImage;
        internal TelvarenLabel lblSecondCharacterImage;
        internal TelvarenLabel lblFirstCharacterLabel;
        internal TelvarenLabel lblSecondCharacterLabel;
        /// <summary>
        /// This label and lblWarningCount are the pair that OnResize hides below the height cutoff.
        /// </summary>
        internal TelvarenLabel telvarenLabel2;
        internal TelvarenLabel lblWarningCount;
        private TelvarenButton btnDecrease;
        private TelvarenButton btnIncrease;
        private TelvarenButton btnEdit;
        internal TelvarenGridControl telvarenGridViewControl;
        #endregion
    }
}
