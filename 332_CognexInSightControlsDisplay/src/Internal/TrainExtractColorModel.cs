/*
 * Turns a color model into a read-only display row: the id and name are copied, the image key is
 * kept, and the peak color and operation become resource text.
 */
using static Cognex.InSight.Internal.SolmetorTrainExtractColorEditor;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class TrainExtractColorModel : ITrainExtractColorModel
    {
        public TrainExtractColorModel(SolmetorColorModel model, string imageKey)
        {
            Id = model.Id;
            Name = model.Name;
            ImageKey = imageKey;
            // Peak red, green and blue fill the format's arguments 0, 1 and 2, in that order.
            Value = string.Format(Resources.InSightDisplay.ColorExtractorColorFormat, model.PeakRed, model.PeakGreen, model.PeakBlue);
            // Any operation other than Additive gets the subtractive label.
            Operation = model.Operation == SolmetorColorModelOperation.Additive ? Resources.InSightDisplay.ColorExtractorColumnOperationAdditive : Resources.InSightDisplay.ColorExtractorColumnOperationSubtractive;
        }

        public int Id { get; private set; }

        public string Name { get; private set; }

        public string Operation { get; private set; }

        public string Value { get; private set; }

        public string ImageKey { get; private set; }
    }
}
