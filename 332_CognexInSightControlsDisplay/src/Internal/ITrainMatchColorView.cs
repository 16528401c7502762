namespace Cognex.InSight.Controls.Display.Internal
{
    using System.Drawing;
    using System.Windows.Forms;

    /// Tree View for Color Tools matcher train/extract operation
    internal interface ITrainMatchColorView
    {
        // ListView Apparatus

        // Sets the display name of the color library in the ListView 
        string LibraryName { set; }

        // Enables DeleteModel control of the ListView
        bool EnableDeleteControl { set; }

        // Enables RenameModel control of the ListView
        bool EnableRenameControl { set; }

        // Enables Retrain control of the ListView
        bool EnableRetrainControl { set; }

        // Image list for the ListView
        ImageList ListViewImageList { get; }

        // Removes all items from the ListView
        void ClearListView();

        // Adds a ListView item for a model
        void AddModelToListView(int modelId, string name, string rgb, string hsi, string imageKey);

        // Selects ListView item(s) representing the model(s)
        void SelectModelsInListView(int[] modelIds);

        // Renames a ListView item for a model
        void RenameListViewItem(int Id);

        // Sets the training region type
        TrainMatchColorController.TrainRegionType TrainingRegionType { set; }

        bool EnableUpperMatteLimitSlider { set; }

        bool EnableLowerMatteLimitSlider { set; }

        bool MatteLineChecked { set; }

        void InitLowerMatteLimitControls(float value, float min, float max, Color[] sampleColors);

        void InitUpperMatteLimitControls(float value, float min, float max, Color[] sampleColors);
    }
}
