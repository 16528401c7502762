/*
 * Backs a color-extraction training dialog by keeping its view, an editor of color groups and
 * models, and an optional image display in step. The view forwards user actions such as selecting,
 * renaming, deleting, reordering and tuning models to the public methods. Each method changes the
 * editor or the selection state and then reruns the matching Populate and Refresh methods to
 * repaint the tree view, the list view, the sliders and the markings. The selection state is the
 * selected tree item plus a list of selected model ids, and most methods read it. Training puts an
 * editable region on the display, and when the edit ends the region trains a session that is
 * committed at once, which adds the results to the selected group. Initialize must run after
 * InSight is assigned, and in the property sheet, changes trigger a single run on the sensor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class TrainExtractColorController
    {
        #region Private Data Members

        /// <summary>
        /// Flag value applied to the default region, circle and annulus graphics and to the shapes
        /// inside them, so each new training graphic starts with the same edit flags.
        /// </summary>
        private const SolmetorEditFlags TrainingGraphicEditFlags = (SolmetorEditFlags)2047;

        /// <summary>
        /// Receives every repaint and enable/disable call, and is the only way this class shows
        /// state to the user.
        /// </summary>
        private readonly ITrainExtractColorView view;
        /// <summary>
        /// Holds the library, its color groups and their models. It is also the object used as the
        /// tag of the library node in the tree view.
        /// </summary>
        private readonly SolmetorTrainExtractColorEditor tool = new SolmetorTrainExtractColorEditor();
        private SolmetorInSightDisplay display;
        private string expression;

        /// <summary>
        /// Either the editor itself for the library node, a color group, or null. SelectedGroup
        /// returns null for anything but a group, so most controls key off this field.
        /// </summary>
        private object mSelectedTreeViewItem;
        /// <summary>
        /// Ids of the models selected in the list view. Many lookups expect exactly one id, and ids
        /// not in the current group are simply not found.
        /// </summary>
        private readonly List<int> mSelectedModelIds = new List<int>();
        /// <summary>
        /// Created in the constructor on mColorBitmap and reused for every model icon drawn into
        /// that bitmap.
        /// </summary>
        private readonly Graphics mColorBitmapGraphics;
        /// <summary>
        /// Scratch 16x16 canvas. Each icon is drawn here and then copied into the image list, so
        /// the same bitmap can be redrawn for the next model.
        /// </summary>
        private readonly Bitmap mColorBitmap = new Bitmap(16, 16, PixelFormat.Format24bppRgb);
        /// <summary>
        /// Keys of the icons this class added to the view's image list, kept so that only those
        /// icons are removed when the list is rebuilt.
        /// </summary>
        private readonly List<string> mColorModelImageKeys = new List<string>();
        /// <summary>
        /// Picks what RefreshMarking highlights. 0 marks the whole group, 1 marks models up to the
        /// first selected one, 2 marks only the selected models, and any other value clears the
        /// marks.
        /// </summary>
        private int mMarkingOption;

        // Training Data
        private SolmetorEditableDisplayGraphic mTrainingRegion;
        /// <summary>
        /// Training settings are only stored here as the view changes them, and are copied into the
        /// session each time _Train runs.
        /// </summary>
        private SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode mTrainingMode;
        private SolmetorTrainExtractColorEditor.SolmetorColorModelOperation mTrainingOperation;
        /// <summary>
        /// Non-null only during _Train, which creates the session, commits it and sets this field
        /// back to null.
        /// </summary>
        private SolmetorTrainExtractColorEditor.SolmetorColorTrainingSession mTrainingSession;
        private float mMulticolorTrainingSmoothing = 1.0f;
        private float mMulticolorTrainingThreshold = 2.0f;

        /// <summary>
        /// Set by Initialize. Reinspect only sends a run while this is true.
        /// </summary>
        private bool mInPropertySheet = false;

        #endregion

        #region Public Members

        /// <summary>
        /// Swapping the sensor moves the Expression handler from the old ISP client to the new one.
        /// Without the unsubscribe, a reassigned sensor would keep updating the cached expression.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return tool.InSight; }
            set
            {
                if (tool.InSight != null)
                {
                    SolmetorIspClient isp = tool.InSight.GetInternalIsp();
                    isp.Expression -= SolmetorIspClient_Expression;
                }
                tool.InSight = value;
                if (tool.InSight != null)
                {
                    SolmetorIspClient isp = tool.InSight.GetInternalIsp();
                    isp.Expression += SolmetorIspClient_Expression;
                }
            }
        }
        /// <summary>
        /// Before a new display is stored, the training graphic is cleared from the old one so it
        /// does not stay drawn there.
        /// </summary>
        public SolmetorInSightDisplay Display
        {
            get { return display; }
            set
            {
                // Clean up old display
                if (display != null)
                {
                    ClearTrainingGraphic();
                }
                display = value;
            }
        }
        public SolmetorCellLocation CellLocation { get { return tool.CellLocation; } }
        public string Expression { get { return expression; } }

        /// <summary>
        /// The view must be non-null, because every public method calls into it.
        /// </summary>
        public TrainExtractColorController(ITrainExtractColorView view)
        {
            this.view = view;
            mColorBitmapGraphics = Graphics.FromImage(mColorBitmap);
        }
        /// <summary>
        /// Requires InSight to be set, because the cell is read from InSight.Results before the
        /// editor is initialized. A missing cell leaves the cached expression unchanged.
        /// </summary>
        public void Initialize(SolmetorCellLocation cellLocation, bool inPropertySheet)
        {
            mInPropertySheet = inPropertySheet;
            // Get cell expression
            SolmetorCell cell = InSight.Results.Cells[cellLocation];
            if (cell != null)
            {
                this.expression = cell.GetExpression();
            }

            tool.Init(InSight, cellLocation, inPropertySheet);
            // Set the selected tree view item
            mSelectedTreeViewItem = null;   // Make sure the other code knows nothing is selected
            mSelectedModelIds.Clear();
            // With groups, the first group and its first model start selected. Without groups, the
            // library node is selected.
            if (tool.ColorGroups.Length > 0)
            {
                SelectGroup(tool.ColorGroups[0]);
            }
            else
            {
                mSelectedTreeViewItem = LibraryNameTag;
            }
            view.MarkingOption = mMarkingOption;

            // Initialize controls
            PopulateGroups();
            PopulateModels();
            RefreshColorModelControls();
            RefreshItemMgmtControls();
            RefreshMarkingControls();
            RefreshTrainingControls();
            RefreshTrainingGraphic();
        }

        /// <summary>
        /// Removes the markings and the temporary training graphic whatever the dialog result, and
        /// always allows the close.
        /// </summary>
        public bool CloseDialog(DialogResult result)
        {
            tool.MarkGroups(null);
            ClearTrainingGraphic();

            return true;
        }

        /// <summary>
        /// Drops the editor's cached data and repaints the group, model and marking state. The
        /// training controls and the training graphic are left as they are.
        /// </summary>
        public void RefreshData()
        {
            tool.InvalidateData();
            PopulateGroups();
            PopulateModels();
            RefreshItemMgmtControls();
            RefreshColorModelControls();
            RefreshMarkingControls();
            RefreshMarking();
        }

        /// <summary>
        /// Names the group by the first free suffix, for example the default name plus 1, then adds
        /// it under the library node, selects it and starts an in-place rename. A null result from
        /// the editor leaves everything untouched.
        /// </summary>
        public void CreateColorGroup()
        {
            string groupName = CreateUniqueGroupName();
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = tool.CreateGroup(groupName);
            if (group == null)
            {
                return;
            }
            view.AddItemToTreeView(group.Name, group, tool);
            view.SelectItemInTreeView(group);
            view.RenameTreeViewItem(group);
            UpdateSelectedTreeViewItem(group);
        }

        /// <summary>
        /// The view enables this only when a group is selected, and only that one group is deleted.
        /// </summary>
        public void DeleteSelectedGroups()
        {
            // Remember the group before deletion
            int idToSelect = ChooseGroupIdToSelectAfterDelete();

            // Perform the deletion
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = mSelectedTreeViewItem as SolmetorTrainExtractColorEditor.SolmetorColorGroup;
            if (group != null)
            {
                tool.DeleteGroup(group.Id);
            }

            // Find the group that was remembered
            group = FindGroup(idToSelect);
            // If no other group remains, the library node is selected and the model selection is
            // emptied.
            if (group != null)
            {
                SelectGroup(group);
            }
            else
            {
                mSelectedTreeViewItem = tool;
                mSelectedModelIds.Clear();
            }

            PopulateGroups();
            PopulateModels();
            RefreshItemMgmtControls();
            RefreshColorModelControls();
            RefreshMarkingControls();
            RefreshMarking();
            RefreshTrainingControls();
            RefreshTrainingGraphic();
        }

        /// <summary>
        /// The view enables this only when a group is selected and at least one model id is
        /// selected. The whole selection is deleted.
        /// </summary>
        public void DeleteSelectedModels()
        {
            // Remember the model before deletion
            int idToSelect = ChooseModelIdToSelectAfterDelete();

            // Perform the deletion
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = SelectedGroup;
            foreach (int id in mSelectedModelIds)
            {
                group.DeleteModel(id);
            }
            mSelectedModelIds.Clear();

            // Find the model that was remembered
            if (idToSelect != -1)
            {
                mSelectedModelIds.Add(idToSelect);
            }
            PopulateModels(group);
            RefreshItemMgmtControls();
            RefreshColorModelControls();
            RefreshMarkingControls();
            RefreshMarking();
        }

        public void BeginRenameSelectedTreeItem()
        {
            view.RenameTreeViewItem(mSelectedTreeViewItem);
        }

        public void BeginRenameSelectedModel()
        {
            view.RenameListViewItem(SelectedModelId);
        }

        /// <summary>
        /// Returns false only when renaming throws ArgumentException, so the view can reject the
        /// edit and keep the old name.
        /// </summary>
        public bool RenameListViewItem(int id, string newName)
        {
            try
            {
                RenameModel(id, newName);
            }
            catch (ArgumentException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The editor tag renames the library and a group tag renames that group. Any other tag, or
        /// an ArgumentException from a setter, returns false.
        /// </summary>
        public bool RenameTreeViewItem(object objectTag, string newName)
        {
            try
            {
                if (objectTag == tool)
                {
                    tool.LibraryName = newName;
                    return true;
                }
                if (objectTag is SolmetorTrainExtractColorEditor.SolmetorColorGroup)
                {
                    SolmetorTrainExtractColorEditor.SolmetorColorGroup group = (SolmetorTrainExtractColorEditor.SolmetorColorGroup)objectTag;
                    group.Name = newName;
                    return true;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Enabled only when the last model is not selected. Walking from the second-to-last index
        /// down to 0, each selected id swaps with the one after it, so a block moves together. For
        /// [1,2,3] with {1,2} selected, i=1 gives [1,3,2] and i=0 gives [3,1,2].
        /// </summary>
        public void MoveSelectedColorDown()
        {
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = SelectedGroup;
            if (group == null)
                return;

            int[] modelIds = new int[group.Models.Length];
            for (int i = 0; i < modelIds.Length; ++i)
            {
                modelIds[i] = group.Models[i].Id;
            }
            for (int i = modelIds.Length - 2; i >= 0; --i)
            {
                if (mSelectedModelIds.Contains(modelIds[i]))
                {
                    int temp = modelIds[i];
                    modelIds[i] = modelIds[i + 1];
                    modelIds[i + 1] = temp;
                }
            }
            // The new id order goes to the group in one call, then the list is rebuilt and the
            // move buttons are re-evaluated against the new first and last models.
            group.ReorderModelList(modelIds);

            PopulateModels(group);
            RefreshMoveUpDownControls();
            RefreshMarking();
        }

        /// <summary>
        /// Mirror of MoveSelectedColorDown. It walks upward from index 1 and swaps each selected id
        /// with the one before it, and is enabled only when the first model is not selected. For
        /// [1,2,3] with {2,3} selected, the result is [2,3,1].
        /// </summary>
        public void MoveSelectedColorUp()
        {
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = SelectedGroup;
            if (group == null)
                return;

            int[] modelIds = new int[group.Models.Length];
            for (int i = 0; i < modelIds.Length; ++i)
            {
                modelIds[i] = group.Models[i].Id;
            }
            for (int i = 1; i < group.Models.Length; ++i)
            {
                if (mSelectedModelIds.Contains(modelIds[i]))
                {
                    int temp = modelIds[i];
                    modelIds[i] = modelIds[i - 1];
                    modelIds[i - 1] = temp;
                }
            }
            group.ReorderModelList(modelIds);

            PopulateModels(group);
            RefreshMoveUpDownControls();
            RefreshMarking();
        }

        /// <summary>
        /// Updates the state of the UI based on the current list view selected items.
        /// </summary>
        /// <param name="selectedIds">The ids of the currently selected items.  This value should be null if zero items are selected.</param>
        public void UpdateSelectedListViewItems(int[] selectedIds)
        {
            mSelectedModelIds.Clear();
            if (selectedIds != null)
            {
                mSelectedModelIds.AddRange(selectedIds);
            }
            RefreshColorModelControls();
            RefreshItemMgmtControls();
            RefreshMarkingControls();
            RefreshMarking();
        }
        /// <summary>
        /// Updates the state of the UI based on the current tree view selected item.
        /// </summary>
        /// <param name="objectTag">The tag on the currently selected tree view item.  This value should not be null</param>
        public void UpdateSelectedTreeViewItem(object objectTag)
        {
            // Returning when the tag is unchanged keeps the current model selection, because
            // SelectGroup would reset it to the group's first model.
            if (objectTag == mSelectedTreeViewItem)
            {
                return;
            }
            if (objectTag is SolmetorTrainExtractColorEditor.SolmetorColorGroup)
            {
                SelectGroup((SolmetorTrainExtractColorEditor.SolmetorColorGroup)objectTag);
            }
            else
            {
                mSelectedTreeViewItem = objectTag;
            }
            PopulateModels();
            RefreshColorModelControls();
            RefreshItemMgmtControls();
            RefreshMarkingControls();
            RefreshMarking();
            RefreshTrainingControls();
            RefreshTrainingGraphic();
        }

        /// <summary>
        /// The list is repopulated because each model's icon shows its operation, drawn as a plus
        /// for Include and as a minus otherwise.
        /// </summary>
        public void UpdateModelOperation(
            SolmetorTrainExtractColorEditor.SolmetorColorModelOperation operation)
        {
            SolmetorTrainExtractColorEditor.SolmetorColorModel model = SelectedModel;
            if (model == null)
            {
                return;
            }
            model.Operation = operation;
            PopulateModels();
            Reinspect();
        }

        /// <summary>
        /// This and the following parameter setters act only when exactly one model is selected,
        /// then rerun the cell so the change shows on the sensor.
        /// </summary>
        public void UpdateMatteLineLimits(bool enable, float lowerLimit, float upperLimit)
        {
            SolmetorTrainExtractColorEditor.SolmetorColorModel model = SelectedModel;
            if (model == null)
            {
                return;
            }
            model.SetMatteOptions(enable, lowerLimit, upperLimit);
            Reinspect();
        }

        public void UpdateHightlightLineLimit(bool enable, float limit)
        {
            SolmetorTrainExtractColorEditor.SolmetorColorModel model = SelectedModel;
            if (model == null)
            {
                return;
            }
            model.SetHighlightOptions(enable, limit);
            Reinspect();
        }

        public void UpdateSigmaFactor(float value)
        {
            SolmetorTrainExtractColorEditor.SolmetorColorModel model = SelectedModel;
            if (model == null)
            {
                return;
            }
            model.Sigma = value;
            Reinspect();
        }

        /// <summary>
        /// Refreshes the controls because the smoothing value and threshold are enabled only in
        /// MultiColor mode.
        /// </summary>
        public void UpdateTrainingMode(SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode mode)
        {
            mTrainingMode = mode;
            RefreshTrainingControls();
        }

        /// <summary>
        /// The TrainingRegionType setter keeps an existing graphic of the same type, so switching
        /// to the current type does not discard the user's edits.
        /// </summary>
        public void UpdateTrainingRegionType(TrainRegionType regionType)
        {
            TrainingRegionType = regionType;
            RefreshTrainingGraphic();
        }

        /// <summary>
        /// The operation, smoothing and threshold setters only store values. They take effect on
        /// the next training.
        /// </summary>
        public void UpdateTrainingOperation(
            SolmetorTrainExtractColorEditor.SolmetorColorModelOperation operation)
        {
            mTrainingOperation = operation;
        }

        public void UpdateSmoothingValue(float value)
        {
            mMulticolorTrainingSmoothing = value;
        }
        public void UpdateSmoothingThreshold(float value)
        {
            mMulticolorTrainingThreshold = value;
        }

        /// <summary>
        /// Starts the interactive edit of the region. Training itself happens in
        /// EndEditTrainRegion, and only if the edit is accepted.
        /// </summary>
        public void Train()
        {
            BeginEditTrainRegion();
        }

        /// <summary>
        /// Returns early on an unchanged option, which avoids a needless Reinspect.
        /// </summary>
        public void UpdateMarkingOption(int option)
        {
            if (option == mMarkingOption)
            {
                return;
            }
            mMarkingOption = option;
            RefreshMarking();
        }

        /// <summary>
        /// Raised after each single run triggered from the property sheet, so that listeners can
        /// refresh their cached argument values.
        /// </summary>
        public event EventHandler ProcessArgumentUpdatesEvent;

        #endregion

        #region Private Members

        /// <summary>
        /// Does nothing for the group that is already selected, which keeps its model selection.
        /// Otherwise the group's first model, if any, becomes the only selected model. Passing null
        /// clears the tree selection.
        /// </summary>
        private void SelectGroup(SolmetorTrainExtractColorEditor.SolmetorColorGroup group)
        {
            if (group == SelectedGroup)
            {
                return;
            }
            mSelectedTreeViewItem = group;
            mSelectedModelIds.Clear();
            if (group != null && group.Models.Length > 0)
            {
                mSelectedModelIds.Add(group.Models[0].Id);
            }
        }
        /// <summary>
        /// Does nothing outside the property sheet or without a sensor. Communication failures are
        /// ignored so that a lost connection does not break the dialog.
        /// </summary>
        private void Reinspect()
        {
            try
            {
                // Run single run the color cell
                if (this.InSight != null && mInPropertySheet)
                {
                    // Sent with the cached expression, which is kept current by
                    // SolmetorIspClient_Expression.
                    InSight.GetInternalIsp().SendRunSingleRun(Expression, false, true);

                    // Invalidate the property sheet caches
                    if (ProcessArgumentUpdatesEvent != null)
                    {
                        ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
                    }
                }
            }
            catch (SolmetorCommunicationException)
            {
                // Continue.
            }
        }

        /// <summary>
        /// The library node's tag is the editor itself, which is why RenameTreeViewItem and
        /// DeleteSelectedGroups compare against or assign the editor.
        /// </summary>
        private object LibraryNameTag
        {
            get { return tool; }
        }

        /// <summary>
        /// -1 when the library node or nothing is selected.
        /// </summary>
        private int SelectedGroupId
        {
            get 
            { 
                SolmetorTrainExtractColorEditor.SolmetorColorGroup group = SelectedGroup;
                if (group == null)
                {
                    return -1;
                }
                return group.Id;
            }
        }
        /// <summary>
        /// Returns an id only when exactly one model is selected, so multi-selection disables
        /// renaming and parameter editing.
        /// </summary>
        private int SelectedModelId
        {
            get 
            { 
                if (mSelectedModelIds.Count != 1)
                {
                    return -1;
                }
                return mSelectedModelIds[0];
            }
        }
        private SolmetorTrainExtractColorEditor.SolmetorColorGroup SelectedGroup
        {
            get 
            { 
                return mSelectedTreeViewItem as SolmetorTrainExtractColorEditor.SolmetorColorGroup; 
            }
        }
        /// <summary>
        /// Null on zero or several selected ids, on no selected group, or when the id is not in
        /// that group.
        /// </summary>
        private SolmetorTrainExtractColorEditor.SolmetorColorModel SelectedModel
        {
            get
            {
                if (mSelectedModelIds.Count != 1)
                {
                    return null;
                }
                return FindModel(SelectedGroup, mSelectedModelIds[0]);
            }
        }

        private SolmetorTrainExtractColorEditor.SolmetorColorGroup FindGroup(int Id)
        {
            foreach (SolmetorTrainExtractColorEditor.SolmetorColorGroup group in tool.ColorGroups)
            {
                if (Id == group.Id)
                {
                    return group;
                }
            }
            return null;
        }
        /// <summary>
        /// Exact, case-sensitive match that returns the first group with the name, or null.
        /// </summary>
        private SolmetorTrainExtractColorEditor.SolmetorColorGroup FindGroup(string name)
        {
            foreach (SolmetorTrainExtractColorEditor.SolmetorColorGroup group in tool.ColorGroups)
            {
                if (name == group.Name)
                {
                    return group;
                }
            }
            return null;
        }

        private static SolmetorTrainExtractColorEditor.SolmetorColorModel FindModel(SolmetorTrainExtractColorEditor.SolmetorColorGroup group, int Id)
        {
            if (group == null)
            {
                return null;
            }
            foreach (SolmetorTrainExtractColorEditor.SolmetorColorModel model in group.Models)
            {
                if (Id == model.Id)
                {
                    return model;
                }
            }
            return null;
        }
        /// <summary>
        /// Tries suffixes 1, 2, 3 and so on, and returns the first name that no group uses. The
        /// empty result is reached only if every suffix below UInt32.MaxValue is taken.
        /// </summary>
        private string CreateUniqueGroupName()
        {
            string defaultName = InSightDisplay.ColorExtractorDefaultGroupName;
            for (uint i = 1; i < UInt32.MaxValue; ++i)
            {
                string candidateName = string.Format(CultureInfo.InvariantCulture, "{0}{1}", defaultName, i);
                if (FindGroup(candidateName) == null)
                {
                    return candidateName;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// For the 16x16 icon, the outer rectangle becomes (1,1,14,14), already even, and is filled
        /// with the model's peak color and outlined. Shrinking by 3 more gives (4,4,8,8), so the
        /// horizontal bar runs from x 4 to 12 at y 8. A vertical bar at x 8 is added only for
        /// Include, which turns the minus into a plus.
        /// </summary>
        private static void DrawColor(Graphics graphics, Rectangle rect, SolmetorTrainExtractColorEditor.SolmetorColorModel model)
        {
            rect.Inflate(-1, -1);
            // Odd sizes are trimmed to even ones so that the halves used for the center lines fall
            // on whole pixels.
            if ((rect.Width % 2) != 0)
            {
                rect.Width--;
            }
            if ((rect.Height % 2) != 0)
            {
                rect.Height--;
            }

            Color peakColor = Color.FromArgb((int)model.PeakRed, (int)model.PeakGreen, (int)model.PeakBlue);

            // Draw a filled in border
            using (Brush brush = new SolidBrush(peakColor))
            {
                graphics.FillRectangle(brush, rect);
            }
            using (Pen pen = new Pen(SystemBrushes.ControlText))
            {
                graphics.DrawRectangle(pen, rect);
            }

            // Draw horizontal
            bool useWhitePen = peakColor.GetBrightness() < 0.5f;
            Pen centerLinePen = useWhitePen ? Pens.White : Pens.Black;

            rect.Inflate(-3, -3);
            graphics.DrawLine(centerLinePen, rect.Left, rect.Top + (rect.Height / 2), rect.Right, rect.Top + (rect.Height / 2));

            if (model.Operation == SolmetorTrainExtractColorEditor.SolmetorColorModelOperation.Include)
            {
                graphics.DrawLine(centerLinePen, rect.Left + (rect.Width / 2), rect.Top, rect.Left + (rect.Width / 2), rect.Bottom);
            }
        }

        private static string GetImageListKey(SolmetorTrainExtractColorEditor.SolmetorColorModel model)
        {
            return string.Format(CultureInfo.InvariantCulture, "Model_{0}", model.Id);
        }
        /// <summary>
        /// The background color is passed to the image list as the transparent color, so only the
        /// swatch shows. Blue is used when the peak is pure red, so that the swatch itself is not
        /// made transparent.
        /// </summary>
        private string AddColorModelToImageList(ImageList list, SolmetorTrainExtractColorEditor.SolmetorColorModel model)
        {
            string resultKey = GetImageListKey(model);
            
            Color peakColor = Color.FromArgb((int)model.PeakRed, (int)model.PeakGreen, (int)model.PeakBlue);
            Color backgroundColor = peakColor.ToArgb() == Color.Red.ToArgb() ? Color.Blue : Color.Red;
            Brush backgroundBrush = peakColor.ToArgb() == Color.Red.ToArgb() ? Brushes.Blue : Brushes.Red;
            Rectangle imageRectangle = new Rectangle(Point.Empty, mColorBitmap.Size);
            mColorBitmapGraphics.FillRectangle(backgroundBrush, imageRectangle);
            DrawColor(mColorBitmapGraphics, imageRectangle, model);

            // Copying the bitmap is required because mColorBitmap is redrawn for the next model.
            int imageIndex = list.Images.Add(new Bitmap(mColorBitmap), backgroundColor);
            list.Images.SetKeyName(imageIndex, resultKey);
            mColorModelImageKeys.Add(resultKey);

            return resultKey;
        }
        /// <summary>
        /// Removes only the keys this class added, so other images in the shared list survive.
        /// </summary>
        private void RemoveColorModelsFromImageList(ImageList list)
        {
            foreach (string key in mColorModelImageKeys)
            {
                list.Images.RemoveByKey(key);
            }
            mColorModelImageKeys.Clear();
        }

        /// <summary>
        /// Rebuilds every icon and list item from scratch, then selects the remembered ids again. A
        /// null group empties the list.
        /// </summary>
        private void PopulateModels(SolmetorTrainExtractColorEditor.SolmetorColorGroup group)
        {
            ImageList list = view.ListViewImageList;
            RemoveColorModelsFromImageList(list);

            List<ITrainExtractColorModel> modelObjects = new List<ITrainExtractColorModel>();
            if (group != null)
            {
                foreach (SolmetorTrainExtractColorEditor.SolmetorColorModel model in group.Models)
                {
                    string key = AddColorModelToImageList(list, model);
                    TrainExtractColorModel viewModel = new TrainExtractColorModel(model, key);
                    modelObjects.Add(viewModel);
                }
            }
            view.SetModelsInListView(modelObjects) ;
            view.SelectModelsInListView(mSelectedModelIds.ToArray());
        }
        private void PopulateModels()
        {
            PopulateModels(SelectedGroup);
        }
        /// <summary>
        /// The library is the root and every group is added under it. The stored selection is then
        /// selected again in the rebuilt tree.
        /// </summary>
        private void PopulateGroups()
        {
            view.ClearTreeView();
            view.AddItemToTreeView(tool.LibraryName, LibraryNameTag, null);
            foreach (SolmetorTrainExtractColorEditor.SolmetorColorGroup group in tool.ColorGroups)
            {
                view.AddItemToTreeView(group.Name, group, LibraryNameTag);
            }
            view.SelectItemInTreeView(mSelectedTreeViewItem);
        }
        /// <summary>
        /// Returns null for a null model and also when the image lookup throws.
        /// </summary>
        private Image GetModelImage(SolmetorTrainExtractColorEditor.SolmetorColorModel model)
        {
            try
            {
                if (model == null)
                {
                    return null;
                }
                string key = GetImageListKey(model);
                return view.ListViewImageList.Images[key];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// With no single selected model, the controls are disabled and given placeholder ranges
        /// and empty color arrays, so they hold valid values on first display.
        /// </summary>
        private void RefreshColorModelControls()
        {
            SolmetorTrainExtractColorEditor.SolmetorColorModel model = SelectedModel;
            if (model == null)
            {
                view.EnableSigmaSlider = false;
                view.EnableHighlightSlider = false;
                view.EnableUpperMatteLimitSlider = false;
                view.EnableLowerMatteLimitSlider = false;
                view.EnableModelOperationControl = false;
                // A few value might need to be set for the first initialization
                view.InitSigmaControls(1.0f, 1.0f, 10.0f, new Color[0,0]);
                view.InitLowerMatteLimitControls(1.0f, 0.0f, 1.0f, new Color[0]);
                view.InitUpperMatteLimitControls(1.0f, 1.0f, 10.0f, new Color[0]);
                view.InitHighlightControls(1.0f, 1.0f, 10.0f, new Color[0]);
            }
            else
            {
                // Samples the model at 101 points to color the slider tracks.
                SolmetorTrainExtractColorEditor.SolmetorColorModelSamples samples = model.CreateColorSamples(101);

                view.EnableSigmaSlider = true;
                view.EnableHighlightSlider = true;
                view.EnableUpperMatteLimitSlider = true;
                view.EnableLowerMatteLimitSlider = true;
                view.EnableModelOperationControl = true;

                view.MatteLineChecked = model.EnableMatteLine;
                view.HighlightLineChecked = model.EnableHighlight;
                view.ModelOperation = model.Operation;

                // Sigma spans 0 to 10 and the lower matte limit spans 0 to 1. The highlight and
                // upper matte sliders run from 1 to a sampled maximum, and they show 1 while their
                // option is disabled.
                view.InitSigmaControls(model.Sigma, 0, 10, samples.SigmaColors);
                view.InitHighlightControls(model.EnableHighlight ? model.Highlight : 1, 1, samples.HighlightUpperLimit, samples.HighlightLineColors);
                view.InitUpperMatteLimitControls(model.EnableMatteLine ? model.UpperMatteLineLimit : 1, 1, samples.UpperMatteLineLimit, samples.UpperMatteLineColors);
                view.InitLowerMatteLimitControls(model.EnableMatteLine ? model.LowerMatteLineLimit : 1, 0, 1, samples.LowerMatteLineColors);
            }

        }
        private void RefreshMarkingControls()
        {
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = SelectedGroup;
            view.EnableMarkingControls = (group != null);
        }
        /// <summary>
        /// Every path ends in Reinspect so the new marks appear on the image.
        /// </summary>
        private void RefreshMarking()
        {
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = SelectedGroup;
            if (group == null)
            {
                tool.MarkGroups(null);
            }
            else if (mMarkingOption == 0)
            {
                tool.MarkGroups(new int[] { group.Id });
            }
            else if (mMarkingOption == 1)
            {
                // For models [A,B,C] with B selected, A and B are marked. With nothing selected
                // the loop never breaks, so the whole group is marked.
                List<int> modelIds = new List<int>();
                // Mark the models of the group up to and including the first selected one
                foreach (SolmetorTrainExtractColorEditor.SolmetorColorModel model in group.Models)
                {
                    modelIds.Add(model.Id);
                    if (mSelectedModelIds.Contains(model.Id))
                    {
                        break;
                    }
                }
                tool.MarkModels(group.Id, modelIds.ToArray());
            }
            else if (mMarkingOption == 2)
            {
                tool.MarkModels(group.Id, mSelectedModelIds.ToArray());
            }
            else
            {
                tool.MarkGroups(null);
            }
            Reinspect();
        }

        /// <summary>
        /// Up is disabled when the first model is selected and Down when the last is, which are the
        /// cases the swap loops in the move methods cannot handle. Fewer than two models disables
        /// both.
        /// </summary>
        void RefreshMoveUpDownControls()
        {
            // Handle the enable/disable state of the movement up/down
            // controls
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = SelectedGroup;
            if (mSelectedModelIds.Count == 0 || group == null || group.Models.Length < 2)
            {
                view.EnableMoveUpControl = false;
                view.EnableMoveDownControl = false;
            }
            else
            {
                view.EnableMoveUpControl = !mSelectedModelIds.Contains(group.Models[0].Id);
                view.EnableMoveDownControl = !mSelectedModelIds.Contains(group.Models[group.Models.Length - 1].Id);
            }
        }
        private void RefreshItemMgmtControls()
        {
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = SelectedGroup;

            view.EnableCreateGroupControl = true;
            view.EnableDeleteGroupControl = (group != null);
            // Renaming is also enabled for the library node, which RenameTreeViewItem accepts.
            view.EnableRenameGroupControl = (mSelectedTreeViewItem != null);
            view.EnableDeleteModelControl = (group != null && mSelectedModelIds.Count>0);
            view.EnableRenameModelControl = (SelectedModel != null);

            RefreshMoveUpDownControls();
        }

        /// <summary>
        /// Every training control depends only on a group being selected, and the stored settings
        /// are pushed back to the view so it matches this controller.
        /// </summary>
        private void RefreshTrainingControls()
        {
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = SelectedGroup;
            bool trainingInProgress = mTrainingSession != null;
            bool multicolor = mTrainingMode == SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode.MultiColor;

            view.EnableTrainingModeControl = group != null;
            view.EnableTrainingOperationControl = group != null;
            view.EnableSmoothingValueControl = (group != null) && multicolor;
            view.EnableSmoothingThresholdControl = (group != null) && multicolor;
            view.EnableTrainingRegionControl = group != null;
            view.EnableTrainCommandControl = group != null;

            view.TrainingMode = mTrainingMode;
            view.TrainingOperation = mTrainingOperation;
            view.TrainingRegion = TrainingRegionType;
            view.SmoothingValue = mMulticolorTrainingSmoothing;
            view.SmoothingThreshold = mMulticolorTrainingThreshold;
        }

        /// <summary>
        /// Reading TrainingRegionGraphic creates a default graphic if none exists, so a region
        /// shows whenever a group is selected and a display is set.
        /// </summary>
        private void RefreshTrainingGraphic()
        {
            if (this.Display == null)
            {
                return;
            }
            if (TrainingRegionGraphic == null || SelectedGroup == null)
            {
                this.Display.TemporaryGraphics.Value = null;
            }
            else
            {
                this.Display.TemporaryGraphics.Value = new SolmetorDisplayableGraphic[] { TrainingRegionGraphic };
            }
        }

        private void ClearTrainingGraphic()
        {
            if (this.Display == null)
            {
                return;
            }
            this.Display.TemporaryGraphics.Value = null;
        }

        /// <summary>
        /// Applies to the currently selected group only, and returns false when the id is not in
        /// it.
        /// </summary>
        private bool RenameModel(int modelId, string name)
        {
            SolmetorTrainExtractColorEditor.SolmetorColorModel model = FindModel(SelectedGroup, modelId);
            if (model == null)
            {
                return false;
            }
            model.Name = name;
            return true;
        }
        /// <summary>
        /// Returns the first unselected id after the last run of selected ids, or else the last
        /// unselected id before it, or -1 if every id is selected. For ids [10,20,30,40] with {20},
        /// this gives 30. With {40} it gives 30, and with {20,40} the later selection resets the
        /// next candidate, so the result is 30.
        /// </summary>
        private static int ChooseIdToSelectAfterDelete(int[] AvailableIds, List<int> SelectedIds)
        {
            int resultId = -1;
            int prevSelectedId = -1;
            int nextUnselectedId = -1;
            bool foundSelectedId = false;
            for (int i = 0; i < AvailableIds.Length; ++i)
            {
                int id = AvailableIds[i];
                if (SelectedIds.Contains(id))
                {
                    // This id is selected
                    nextUnselectedId = -1;
                    foundSelectedId = true;
                }
                else
                {
                    // Not selected 
                    if (foundSelectedId)
                    {
                        nextUnselectedId = id;
                        prevSelectedId = id;
                        foundSelectedId = false;
                    }
                    else
                    {
                        prevSelectedId = id;
                    }
                }
            }

            if (nextUnselectedId != -1)
            {
                resultId = nextUnselectedId;
            }
            else
            {
                resultId = prevSelectedId;
            }
            return resultId;
        }
        /// <summary>
        /// Only one group can be selected, so the list holds just its id.
        /// </summary>
        private int ChooseGroupIdToSelectAfterDelete()
        {
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = SelectedGroup;
            if (group == null)
            {
                return -1;
            }
            List<int> selectedIds = new List<int>();
            selectedIds.Add(group.Id);

            int[] availableIds = new int[tool.ColorGroups.Length];
            for (int i = 0; i < availableIds.Length; ++i)
            {
                availableIds[i] = tool.ColorGroups[i].Id;
            }
            
            return ChooseIdToSelectAfterDelete(availableIds, selectedIds);
        }
        private int ChooseModelIdToSelectAfterDelete()
        {
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = SelectedGroup;
            if (group == null)
            {
                return -1;
            }
            int[] availableIds = new int[group.Models.Length];
            for (int i = 0; i < availableIds.Length; ++i)
            {
                availableIds[i] = group.Models[i].Id;
            }
            return ChooseIdToSelectAfterDelete(availableIds, mSelectedModelIds);
        }
        /// <summary>
        /// Falls back to 640x480 when no result image exists. Only its size is used, so the start
        /// column and start row do not move the default graphics.
        /// </summary>
        private RectangleF AcqImageRect
        {
            get
            {
                if (tool == null || tool.InSight == null || tool.InSight.Results == null || tool.InSight.Results.Image == null)
                {
                    // No results available, so return a default.  However, this should not happen.
                    return new RectangleF(0, 0, 640, 480);
                }
                SolmetorImage image = tool.InSight.Results.Image;
                return new RectangleF(image.StartColumn, image.StartRow, image.AcquiredWidth, image.AcquiredHeight);
            }
        }

        /// <summary>
        /// The graphic shapes the training region can take. The TrainingRegionType getter maps the
        /// stored graphic's class back to one of these.
        /// </summary>
        public enum TrainRegionType
        {
            Region = 0,
            Circle = 1,
            Annulus = 2,
            Polygon = 3,
            Freehand = 4
        }

        /// <summary>
        /// For a 640x480 image, radius is max(40, 640/16) = 40, which gives a 40x40 region at row
        /// 220 and column 300, a circle of radius 20, and an annulus from 20 to 40. On a 1280-wide
        /// image the radius becomes 80. Freehand starts without points.
        /// </summary>
        private SolmetorEditableDisplayGraphic CreateDefaultTrainingGraphic(TrainRegionType regionType)
        {
            SizeF imageSize = AcqImageRect.Size;
            int radius = (int)Math.Max(40.0, imageSize.Width / 16.0);
            
            SolmetorEditableDisplayGraphic graphic = null;
            switch (regionType)
            {
                case TrainRegionType.Region:
                    SolmetorGraphicRegion newRegion = new SolmetorGraphicRegion();
                    newRegion.EditFlags = TrainingGraphicEditFlags;
                    // SolmetorImageLocation takes the row first and then the column, so height comes
                    // before width in every point built here.
                    newRegion.Location = new SolmetorImageLocation((imageSize.Height - radius) / 2.0f, (imageSize.Width - radius) / 2.0f);
                    newRegion.Width = radius;
                    newRegion.Height = radius;
                    graphic = new SolmetorDisplayableRegion(newRegion);
                    graphic.EditFlags = TrainingGraphicEditFlags;
                    break;
                case TrainRegionType.Circle:
                    SolmetorGraphicCircle newCircle = new SolmetorGraphicCircle();
                    newCircle.EditFlags = TrainingGraphicEditFlags;
                    newCircle.Center = new SolmetorImageLocation(imageSize.Height / 2.0f, imageSize.Width / 2.0f);
                    newCircle.Radius = radius / 2;
                    graphic = new SolmetorDisplayableCircle(newCircle);
                    graphic.EditFlags = TrainingGraphicEditFlags;
                    break;
                case TrainRegionType.Annulus:
                    SolmetorGraphicAnnulus newAnnulus = new SolmetorGraphicAnnulus();
                    newAnnulus.EditFlags = TrainingGraphicEditFlags;
                    newAnnulus.Center = new SolmetorImageLocation(imageSize.Height / 2.0f, imageSize.Width / 2.0f);
                    newAnnulus.InnerRadius = radius / 2;
                    newAnnulus.OuterRadius = radius;
                    graphic = new SolmetorDisplayableAnnulus(newAnnulus);
                    graphic.EditFlags = TrainingGraphicEditFlags;
                    break;
                case TrainRegionType.Polygon:
                    SolmetorImageLocation[] polyVertices = new SolmetorImageLocation[3];
                    polyVertices[0] = new SolmetorImageLocation(imageSize.Height / 3.0f, imageSize.Width / 2.0f);
                    // For 640x480, the triangle's vertices are (160,320), (320,213.3) and
                    // (320,426.7) as row and column.
                    polyVertices[1] = new SolmetorImageLocation(imageSize.Height * 2.0f / 3.0f, imageSize.Width / 3.0f);
                    polyVertices[2] = new SolmetorImageLocation(imageSize.Height * 2.0f / 3.0f, imageSize.Width * 2.0f / 3.0f);
                    graphic = new SolmetorDisplayablePolygon(polyVertices);
                    break;
                case TrainRegionType.Freehand:
                    graphic = new SolmetorDisplayableFreehand();
                    break;
            }
            return graphic;
        }

        /// <summary>
        /// Defaults to Circle when no graphic exists or its class is not one of the listed types.
        /// </summary>
        private TrainRegionType TrainingRegionType
        {
            get
            {
                if (mTrainingRegion != null)
                {
                    if (mTrainingRegion is SolmetorDisplayableRegion)
                    {
                        return TrainRegionType.Region;
                    }
                    if (mTrainingRegion is SolmetorDisplayableCircle)
                    {
                        return TrainRegionType.Circle;
                    }
                    if (mTrainingRegion is SolmetorDisplayableAnnulus)
                    {
                        return TrainRegionType.Annulus;
                    }
                    if (mTrainingRegion is SolmetorDisplayablePolygon)
                    {
                        return TrainRegionType.Polygon;
                    }
                    if (mTrainingRegion is SolmetorDisplayableFreehand)
                    {
                        return TrainRegionType.Freehand;
                    }
                }
                return TrainRegionType.Circle;
            }
            set
            {
                // Do not re-set the training region if it's unchanged since
                // we don't want to lose edits
                if (mTrainingRegion == null || TrainingRegionType != value)
                {
                    mTrainingRegion = CreateDefaultTrainingGraphic(value);
                }
            }
        }
        /// <summary>
        /// Creates the default graphic lazily, so callers get a graphic for every region type the
        /// factory handles.
        /// </summary>
        private SolmetorEditableDisplayGraphic TrainingRegionGraphic
        {
            get
            {
                if (mTrainingRegion == null)
                {
                    mTrainingRegion = CreateDefaultTrainingGraphic(TrainingRegionType);
                }
                return mTrainingRegion;
            }
        }

        /// <summary>
        /// The temporary copy is cleared first so the region is not drawn twice while the display
        /// edits it. The edit is limited to the bounds the display reports for the property sheet.
        /// </summary>
        private void BeginEditTrainRegion()
        {
            ClearTrainingGraphic();
            if (this.Display == null)
            {
                return;
            }
            SolmetorEditableDisplayGraphic region = TrainingRegionGraphic;
            if (region == null)
            {
                return;
            }
            region.EditBounds = Display.GetGraphicsEditBounds(SolmetorCellLocation.PropertySheet);
            this.Display.EditInternalGraphics(
                new SolmetorEditableDisplayGraphic[] { region }, 
                null, null,
                EndEditTrainRegion);
        }
        /// <summary>
        /// On accept, the edited graphic replaces the stored region and is trained at once. On
        /// cancel, the earlier region is kept. Either way it is deselected and drawn again as a
        /// temporary graphic.
        /// </summary>
        private void EndEditTrainRegion(object sender, SolmetorEditEventArgs e)
        {
            if (e.Accept)
            {
                ISolmetorEditableDisplayGraphic[] edits = e.Value as ISolmetorEditableDisplayGraphic[];
                if (edits == null)
                {
                    return;
                }
                if (edits.Length < 1)
                {
                    return;
                }
                mTrainingRegion = edits[0] as SolmetorEditableDisplayGraphic;
                if (mTrainingRegion != null)
                {
                    this._Train(mTrainingRegion.InSightGraphic);
                }
            }
            if (mTrainingRegion != null)
            {
                mTrainingRegion.Selected = false;
            }
            RefreshTrainingControls();
            RefreshTrainingGraphic();
        }

		/// <summary>
		/// Initiates a training action using the provided graphic as the training region.
		/// </summary>
		/// <param name="trainingGraphic">A graphic defining the region to use while training.</param>
		public void Train(SolmetorGraphic trainingGraphic)
		{
			this._Train(trainingGraphic);
            RefreshTrainingControls();
            RefreshTrainingGraphic();
        }
		/// <summary>
		/// Runs a whole training session in one call. The session is created for the selected
		/// group, configured from the stored settings, trained and then committed, so no session
		/// stays open afterwards.
		/// </summary>
		private void _Train(SolmetorGraphic trainingGraphic)
		{
			if (trainingGraphic == null)
            {
                return;
            }
            if (mTrainingSession == null)
            {
                mTrainingSession = tool.CreateTrainingSession(SelectedGroupId);
            }
            mTrainingSession.TrainingMode = mTrainingMode;
            mTrainingSession.Operation = mTrainingOperation;
            mTrainingSession.MulticolorThreshold = (float)mMulticolorTrainingThreshold;
            mTrainingSession.MulticolorSmoothing = (float)mMulticolorTrainingSmoothing;
            mTrainingSession.TrainingRegion = trainingGraphic;
            mTrainingSession.Train();
            // After training, the last model in the group's list becomes the only selected model,
            // and the markings and controls are refreshed.
            SolmetorTrainExtractColorEditor.SolmetorColorGroup group = FindGroup(mTrainingSession.GroupID);
            if (group != null)
            {
                int numModels = group.Models.Length;
                if (numModels > 0)
                {
                    SolmetorTrainExtractColorEditor.SolmetorColorModel lastModel = group.Models[numModels - 1];
                    mSelectedModelIds.Clear();
                    mSelectedModelIds.Add(lastModel.Id);
                }
            }
            tool.ExitTrainingSession(mTrainingSession, SolmetorTrainExtractColorEditor.SolmetorColorTrainingResult.Commit);
            mTrainingSession = null;
            PopulateModels();
            RefreshMarking();
            RefreshItemMgmtControls();
            RefreshColorModelControls();
            RefreshTrainingControls();
		}

        /// <summary>
        /// Keeps the cached expression current. Reinspect sends this cached value.
        /// </summary>
        private void SolmetorIspClient_Expression(object sender, ExpressionEventArgs e)
        {
            this.expression = e.Expression.Expression;
        }
        #endregion
    }
}
