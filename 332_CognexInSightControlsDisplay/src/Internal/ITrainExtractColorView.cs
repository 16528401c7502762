/*
 * Defines the contract between a color classifier train/extract controller and its Windows Forms
 * view, plus a read-only model record carrying an id, name, operation, value and image key for
 * each list entry. The controller drives the view almost entirely through write-only setters that
 * enable controls or push values, and through methods that fill, select or rename tree and list
 * items. The list view's image list is the only member the view returns.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.Common;
    using Cognex.InSight.Internal;
    using SolmetorColorModelOperation = Cognex.InSight.Internal.SolmetorTrainExtractColorEditor.SolmetorColorModelOperation;
    using SolmetorColorTrainingMode = Cognex.InSight.Internal.SolmetorTrainExtractColorEditor.SolmetorColorTrainingMode;

    /// Model for Color Tools classifier train/extract operation
    public interface ITrainExtractColorModel
    {
        int Id { get; }

        string Name { get; }

        string Operation { get; }

        string Value { get; }

        string ImageKey { get; }
    }

    /// Tree View for Color Tools classifier train/extract operation
    public interface ITrainExtractColorView
    {
        #region Color Editor Land Browser

        bool EnableMoveUpControl { set; }

        bool EnableMoveDownControl { set; }

        void ClearTreeView();

        /// <summary>
        /// Tree items are identified by tag objects: parentTag places the new item under an
        /// existing one, and SelectItemInTreeView and RenameTreeViewItem take a tag to name their
        /// target.
        /// </summary>
        void AddItemToTreeView(string itemText, object itemTag, object parentTag);

        void SelectItemInTreeView(object itemTag);

        void RenameTreeViewItem(object itemTag);

        #endregion

        // View Access Method

        // Clears and fills the list view to display classifier models         
        ImageList ListViewImageList { get; }

        void SetModelsInListView(IEnumerable<ITrainExtractColorModel> models);

        /// <summary>
        /// Targets one row by an int id, the same type as ITrainExtractColorModel.Id.
        /// </summary>
        void UpdateModelInListView(int modelId, string name, string operation, string value);

        void SelectModelsInListView(int[] modelIds);

        // Classifier settings controls
        bool EnableMarkingControls { set; }

        int MarkingOption { set; }

        bool EnableCreateGroupControl { set; }

        bool EnableDeleteGroupControl { set; }

        bool EnableRenameGroupControl { set; }

        bool EnableDeleteModelControl { set; }

        bool EnableRenameModelControl { set; }

        void RenameListViewItem(int Id);

        // Bulk Settings
        bool EnableModelOperationControl { set; }

        SolmetorColorModelOperation ModelOperation { set; }

        bool EnableSigmaSlider { set; }

        bool HighlightLineChecked { set; }

        bool EnableHighlightSlider { set; }

        bool EnableUpperMatteLimitSlider { set; }

        bool EnableLowerMatteLimitSlider { set; }

        bool MatteLineChecked { set; }

        /// <summary>
        /// Sigma takes a two-dimensional grid of sample colors, while the highlight and matte
        /// initializers take one-dimensional arrays; each call sets the value and its range
        /// together.
        /// </summary>
        void InitSigmaControls(float value, float min, float max, Color[,] sampleColors);

        void InitHighlightControls(float value, float min, float max, Color[] sampleColors);

        void InitLowerMatteLimitControls(float value, float min, float max, Color[] sampleColors);

        void InitUpperMatteLimitControls(float value, float min, float max, Color[] sampleColors);

        // Train Options
        bool EnableTrainingModeControl { set; }

        SolmetorColorTrainingMode TrainingMode { set; }

        bool EnableTrainingOperationControl { set; }

        SolmetorColorModelOperation TrainingOperation { set; }

        bool EnableSmoothingValueControl { set; }

        float SmoothingValue { set; }

        bool EnableSmoothingThresholdControl { set; }

        float SmoothingThreshold { set; }

        bool EnableTrainingRegionControl { set; }

        /// <summary>
        /// Uses the region type nested in TrainExtractColorController.
        /// </summary>
        TrainExtractColorController.TrainRegionType TrainingRegion { set; }

        bool EnableTrainCommandControl { set; }
    }
}
