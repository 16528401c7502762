/*
 * Holds a distance tolerance and presents it either converted through an image's coordinate
 * transform or unchanged, switching between the two with a command. DistanceTolerance is the
 * stored value and ConvertedValue is the displayed one. When IsPixelSpace is true, the getter maps
 * the stored value through a linear transform obtained from CoordinateSpace, and the setter maps
 * back by dividing by the length that transform gives a unit vector. The image's Changed event and
 * the events of its coordinate space tree are all routed to one handler, which raises
 * PropertyChanged for ConvertedValue so the display follows transform changes. With no image
 * assigned, both directions pass the value through.
 */
using System;
using MivaNix;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Controls.Properties;
using Vision = MivaNix;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public class CoordinateSpaceSwitcherViewModel : NotifyObject, ISubjectEventListener
    {
        /// <summary>
        /// Starts in the converting mode.
        /// </summary>
        private bool _isPixelSpace = true;
        private double _distanceTolerance;
        private RelayCommand _switchCoordinateSpace;
        private IImage _coordinateSpace;

        public double DistanceTolerance
        {
            get { return _distanceTolerance; }
            set
            {
                _distanceTolerance = value;
                OnPropertyChanged("DistanceTolerance");
                // ConvertedValue is derived from DistanceTolerance, so it is announced along with
                // it.
                OnPropertyChanged("ConvertedValue");
            }
        }
        public double ConvertedValue
        {
            get
            {
                // With a transform that doubles lengths and a stored 3, the getter shows 6;
                // assigning 6 through the setter stores 6 / 2 = 3. With IsPixelSpace false, both
                // directions are the identity.
                return IsPixelSpace ? ConvertFromDefaultUnits(DistanceTolerance) : DistanceTolerance;                    
            }
            set
            {
                DistanceTolerance = IsPixelSpace ? ConvertFromAlternateUnits(value) : value;
            }
        }
        public string CoordinateSpaceCaption
        {
            get
            {
                // The caption is RkPixelSpace while IsPixelSpace is true and RkSelectedSpace
                // otherwise.
                return !IsPixelSpace ? Resources.RkSelectedSpace : Resources.RkPixelSpace;
            }
        }
        public bool IsPixelSpace
        {
            get { return _isPixelSpace; }
            set
            {
                _isPixelSpace = value;
                OnPropertyChanged("IsPixelSpace");
                OnPropertyChanged("ConvertedValue");
                OnPropertyChanged("CoordinateSpaceCaption");
            }
        }
        public IImage CoordinateSpace
        {
            get
            {
                return _coordinateSpace;
            }
            set
            {
                // When a non-null image is assigned, the handlers are moved from the previous
                // image to the new one before the field changes.
                if (value != null)
                {
                    if (_coordinateSpace != null)
                    {
                        UnsubscribeFromEvents(_coordinateSpace);
                    }
                    SubscribeToEvents(value);
                }
                _coordinateSpace = value;
                OnPropertyChanged("CoordinateSpace");
                OnPropertyChanged("ConvertedValue");
            }
        }

        private double ConvertFromAlternateUnits(double srcValueInAlternateUnits)
        {
            if (CoordinateSpace != null)
            {
                // Maps the unit vector (1, 0), so lineLength is the transform's length scale along
                // x. If that length is 0, the double division yields infinity or NaN.
                CoordinateSpace.
                    GetTransform("#", ".").
                    LinearTransform(0, 0).
                    MapVector(1, 0, out var vectorInX, out var vectorInY);
                var lineLength = Math.Sqrt((vectorInX * vectorInX) + (vectorInY * vectorInY));
                return srcValueInAlternateUnits / lineLength;
            }

            return srcValueInAlternateUnits;
        }

        private double ConvertFromDefaultUnits(double srcValueInDefaultUnits)
        {
            if (CoordinateSpace != null)
            {
                // Maps (value, 0) and takes the result's length, which is never negative.
                CoordinateSpace.
                    GetTransform("#", ".").
                    LinearTransform(0, 0).
                    MapVector(srcValueInDefaultUnits, 0, out var vectorInX, out var vectorInY);
                
                var lineLength = Math.Sqrt((vectorInX * vectorInX) + (vectorInY * vectorInY));
                
                // The length is returned with the sign of the input: -3 at scale 2 gives -6.
                return srcValueInDefaultUnits < 0 ? -lineLength : lineLength;
            }

            return srcValueInDefaultUnits;
        }

        public void SuspendEvents ()
        {
            if (_coordinateSpace != null)
            {
                UnsubscribeFromEvents(_coordinateSpace);
            }
        }
        public void ResumeEvents()
        {
            if (_coordinateSpace != null)
            {
                // Removing before adding means a resume with no prior suspend still leaves one
                // subscription rather than two. ConvertedValue is then announced to catch up on
                // transform changes missed while suspended.
                UnsubscribeFromEvents(_coordinateSpace);
                SubscribeToEvents(_coordinateSpace);
                OnPropertyChanged("ConvertedValue");
            }
        }
        private void SubscribeToEvents(IImage newValue)
        {
            newValue.Changed += OnCoordinateSpaceRelatedEventFired;
            newValue.CoordinateSpaceTree.Changed += OnCoordinateSpaceRelatedEventFired;
            newValue.CoordinateSpaceTree.NameChanged += OnCoordinateSpaceRelatedEventFired;
            newValue.CoordinateSpaceTree.SpaceAdded += OnCoordinateSpaceRelatedEventFired;
            newValue.CoordinateSpaceTree.SubtreeDeleted += OnCoordinateSpaceRelatedEventFired;
            newValue.CoordinateSpaceTree.SubtreeMoved += OnCoordinateSpaceRelatedEventFired;
            newValue.CoordinateSpaceTree.TransformChanged += OnCoordinateSpaceRelatedEventFired;
            newValue.CoordinateSpaceTree.TreeAdded += OnCoordinateSpaceRelatedEventFired;
        }

        private void OnCoordinateSpaceRelatedEventFired(object sender, System.EventArgs e)
        {
            OnPropertyChanged("ConvertedValue");
        }

        private void UnsubscribeFromEvents(IImage oldValue)
        {
            oldValue.Changed -= OnCoordinateSpaceRelatedEventFired;
            oldValue.CoordinateSpaceTree.Changed -= OnCoordinateSpaceRelatedEventFired;
            oldValue.CoordinateSpaceTree.NameChanged -= OnCoordinateSpaceRelatedEventFired;
            oldValue.CoordinateSpaceTree.SpaceAdded -= OnCoordinateSpaceRelatedEventFired;
            oldValue.CoordinateSpaceTree.SubtreeDeleted -= OnCoordinateSpaceRelatedEventFired;
            oldValue.CoordinateSpaceTree.SubtreeMoved -= OnCoordinateSpaceRelatedEventFired;
            oldValue.CoordinateSpaceTree.TransformChanged -= OnCoordinateSpaceRelatedEventFired;
            oldValue.CoordinateSpaceTree.TreeAdded -= OnCoordinateSpaceRelatedEventFired;
        }
        /// <summary>
        /// Created on first access and then reused. Toggling IsPixelSpace through its setter also
        /// announces ConvertedValue and CoordinateSpaceCaption.
        /// </summary>
        public RelayCommand SwitchCoordinateSpace
        {
            get
            {
                return _switchCoordinateSpace ??
                    (_switchCoordinateSpace =
                        new RelayCommand(o => { IsPixelSpace = !IsPixelSpace; }, null));
            }
        }
    }
}
