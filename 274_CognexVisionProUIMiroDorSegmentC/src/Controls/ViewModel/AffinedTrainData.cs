/*
 * Wraps one TrainData item and holds an affine-transformed copy of its image over its region,
 * computed once in the constructor. Image and Assignments read through to the wrapped item.
 * Setting TrainDataItem later does not recompute AffinedTrainDataImage. Every property setter goes
 * through SetBackingField.
 */
using MivaNix;
using MivaNix.ELCore;
using MivaNix.ImageProcessing;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel {
  public class AffinedTrainData : SegmentViewModel {
    private TrainData _trainDataItem;
    private IImage _affinedTrainDataImage;
    private bool _regionsChanged;

    public AffinedTrainData(TrainData trainData) {
      TrainDataItem = trainData;
      AffinedTrainDataImage = ApplyROI();
    }

    public TrainData TrainDataItem {
      get { return _trainDataItem; }
      set { SetBackingField(ref _trainDataItem, value); }
    }

    public IImage AffinedTrainDataImage {
      get { return _affinedTrainDataImage; }
      set { SetBackingField(ref _affinedTrainDataImage, value); }
    }

    public IImage Image {
      get { return TrainDataItem.Image; }
    }

    public ClassItemToShapeAssignmentCollection Assignments {
      get { return TrainDataItem.Assignments; }
    }

    public bool RegionsChanged {
      get { return _regionsChanged; }
      set { SetBackingField(ref _regionsChanged, value); }
    }

    private IImage ApplyROI() {
      // Null train data yields a null AffinedTrainDataImage.
      if (TrainDataItem != null) {
        var affine = new AffineTransform();
        // Casting through object compiles whatever Region's static type is, and throws at run time
        // unless the region is a RectangleAffine.
        return affine.Execute(TrainDataItem.Image, (RectangleAffine) (object) TrainDataItem.Region);
      }

      return null;
    }
  }
}
