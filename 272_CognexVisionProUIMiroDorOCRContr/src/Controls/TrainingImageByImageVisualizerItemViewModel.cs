/*
 * One image's entry in a training visualiser. It holds the image, its region and a list of
 * character-assignment wrappers. Built from labelled TrainData, the assignments are sorted by the
 * tool's operator, fixed once, and the region comes from the train data. Built from an unlabelled
 * result, the assignments come from the result's character results and the region from the tool's
 * operator. Each property change of the result then rebuilds them, re-reads the region and asks
 * the parent list to refresh. Dispose detaches from the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MivaNix;
using MivaNix.ELCore;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    public class TrainingImageByImageVisualizerItemViewModel : NotifyObject, IDisposable
    {
        private readonly TrainingImageByImageVisualizerViewModel _parent;
        private readonly OCRTool _tool;
        private readonly UnlabeledResultItem _unlabeledResultItem;
        /// <summary>
        /// The list is created once and only refilled in place, so the Assignments property always
        /// returns the same instance.
        /// </summary>
        private readonly IList<ICharacterAssignment> _assignments = new List<ICharacterAssignment>();
        private IRegion _region;
        private RegionModeConstants _regionMode;

        public TrainingImageByImageVisualizerItemViewModel(OCRTool tool, TrainData current)
        {
            _tool = tool;
            Image = current.Image;
            Region = current.Region;
            RegionMode = current.RegionMode;
            TrainData = current;

            try
            {
                // If the tool or its operator is null, the sort result is null and the list stays
                // empty.
                var sortedAssignments = tool?.Operator?.SortCharacters( current.Assignments );
                if( sortedAssignments == null )
                    return;

                // Only OCRClassItemToShapeAssignment entries are wrapped. Any other assignment
                // type is dropped.
                foreach( var purifiedAssignment in sortedAssignments.OfType<OCRClassItemToShapeAssignment>() )
                {
                    _assignments.Add( new CharacterAssignment( purifiedAssignment ) );
                }
            }
            catch( SecurityViolationException )
            {
            }
        }

        /// <summary>
        /// This is the only constructor that sets the parent and subscribes to the result item.
        /// Change handling therefore never runs for items built from TrainData.
        /// </summary>
        public TrainingImageByImageVisualizerItemViewModel(TrainingImageByImageVisualizerViewModel parent, OCRTool tool, UnlabeledResultItem unlabeledResultItem )
        {
            _parent = parent;
            _tool = tool;
            Image = unlabeledResultItem.TrainData.Image;
            Region = tool?.Operator?.Region;
            // With no operator available, the region is null and the mode falls back to Outside.
            RegionMode = tool?.Operator?.RegionMode ?? RegionModeConstants.Outside;
            TrainData = unlabeledResultItem.TrainData;

            _unlabeledResultItem = unlabeledResultItem;

            CreateCharacterAssignments();

            _unlabeledResultItem.PropertyChanged += UnlabeledResultItemOnPropertyChanged;
        }

        /// <summary>
        /// Any property change rebuilds every assignment and re-reads the region from the tool. The
        /// parent then raises RefreshRequested.
        /// </summary>
        private void UnlabeledResultItemOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateAssignments(); 
            Region = _tool?.Operator?.Region;
            RegionMode = _tool?.Operator?.RegionMode ?? RegionModeConstants.Outside;
            _parent.RequestRefresh();
        }

        private void UpdateAssignments()
        {
            CreateCharacterAssignments();
            // The list is a plain List with no change events of its own, so the view learns of the
            // rebuild only through this notification.
            OnPropertyChanged(nameof(Assignments));
        }

        private void CreateCharacterAssignments()
        {        
            // The list is cleared first, so missing or empty character results leave it empty
            // rather than stale.
            _assignments.Clear();

            // The comparison with true also covers a null anywhere along the chain.
            if( _unlabeledResultItem?.Results?.CharacterResults?.Any() != true)
                return;

            foreach( var purifiedAssignment in _unlabeledResultItem.Results.CharacterResults )
            {
                _assignments.Add( new CharacterAssignment( purifiedAssignment ) );
            }
        }

        public OCRResult Result => _unlabeledResultItem?.Results;

        public IList<ICharacterAssignment> Assignments => _assignments;

        public IImage Image { get; }

        public IRegion Region
        {
            get => _region;
            private set => SetBackingField( ref _region, value, nameof(Region) );
        }

        public RegionModeConstants RegionMode
        {
            get => _regionMode;
            private set => SetBackingField( ref _regionMode, value, nameof(RegionMode) );
        }


        public int Count => _assignments.Count;

        public TrainData TrainData { get; }

        /// <summary>
        /// The null check covers instances built from TrainData, which never subscribed.
        /// </summary>
        public void Dispose()
        {
            if( _unlabeledResultItem != null )
                _unlabeledResultItem.PropertyChanged -= UnlabeledResultItemOnPropertyChanged;
        }
    }
}
