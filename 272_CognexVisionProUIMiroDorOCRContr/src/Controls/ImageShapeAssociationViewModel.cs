/*
 * Wraps one character assignment together with its training data for display. It takes a copy of
 * the assignment's rectangle and re-announces Score whenever the underlying assignment reports a
 * core-object change. Dispose must be called to detach from the assignment's Changed event.
 */
using System;
using MivaNix;
using MivaNix.ELCore;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    public class ImageShapeAssociationViewModel : NotifyObject, IDisposable
    {
        private double _score;

        public TrainData TrainData { get; }

        public ICharacterAssignment CharacterAssignment { get; }

        public ImageShapeAssociationViewModel(TrainData trainData, ICharacterAssignment classItemToShapeAssignment)
        {
            TrainData = trainData;
            CharacterAssignment = classItemToShapeAssignment;
            // The shape must be a RectangleAffine. The copy is a snapshot taken at construction
            // and does not follow later edits to the shape.
            BoundingRectangle = ( classItemToShapeAssignment.Shape as RectangleAffine ).Copy( CopyShapeConstants.All );
            CharacterAssignment.Changed += AssignmentOnChanged;
        }

        private void AssignmentOnChanged(object sender, ChangedEventArgs e)
        {
            // Only core-object modifications trigger a notification. Score itself is read live
            // from the assignment each time.
            if( e.StateFlags.HasFlag( StateFlags.CoreObjectModified ) )
            {
                OnPropertyChanged( nameof(Score) );
            }
        }

        /// <summary>
        /// ResultItem is set only through this constructor. Instances built from plain TrainData
        /// leave it null.
        /// </summary>
        public ImageShapeAssociationViewModel(UnlabeledResultItem trainData, ICharacterAssignment labelToShapeAssignment):
            this(trainData.TrainData, labelToShapeAssignment)
        {
            ResultItem = trainData;
        }

        public IImage Image => TrainData.Image;
        public RectangleAffine BoundingRectangle { get; }

        public double Score => CharacterAssignment.Score;

        public UnlabeledResultItem ResultItem { get; }

        public void Dispose()
        {
            CharacterAssignment.Changed -= AssignmentOnChanged;
        }
    }
}
