/*
 * Binds one class item to a shared collection of class-item-to-shape assignments and a candidate
 * shape, for a view to show and toggle whether that class item is assigned. IsAssigned is computed
 * from the collection on every read, and setting it edits the collection directly. Change events
 * from the class item and the collection are turned into property-change notifications, so the
 * view stays in step when other view models share the same collection. SuspendEvents and
 * ResumeEvents detach and re-attach all of these handlers, and ResumeEvents re-raises the derived
 * properties afterwards.
 */
using System.Linq;

using Cognex.Rbbt;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using MivaNix;
using MivaNix.ELCore;

namespace Cognex.VisionProUI.SmartLine.Controls.ViewModels
{
    /// <summary>
    /// View model for the ClassItemToShapeAssignment class
    /// </summary>
    public class ClassItemToShapeAssignmentViewModel
        : NotifyObject, ISubjectEventListener
    {
        #region Fields and constructors

        private ClassItem _classItem;
        private ClassItemToShapeAssignmentCollection _classItemToShapeAssignments;
        private IShape _shape;

        /// <summary>
        /// ctor
        /// </summary>
        public ClassItemToShapeAssignmentViewModel(ClassItem classItem, ClassItemToShapeAssignmentCollection classItemToShapeAssignments, IShape shape)
        {
            // ClassItem is set before the collection because the collection setter raises
            // IsAssigned, whose value depends on _classItem.
            ClassItem = classItem;
            ClassItemToShapeAssignments = classItemToShapeAssignments;
            Shape = shape;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets ClassItem property.
        /// </summary>
        public ClassItem ClassItem
        {
            get => _classItem;
            set
            {
                // The handler is moved from the old item to the new one, so changes to a replaced
                // item no longer raise Name here.
                if (_classItem != null)
                {
                    _classItem.Changed -= _classItem_Changed;
                }
                _classItem = value;
                if (_classItem != null)
                {
                    _classItem.Changed += _classItem_Changed;
                }
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Gets and sets ClassItemToShapeAssignments property.
        /// </summary>
        public ClassItemToShapeAssignmentCollection ClassItemToShapeAssignments
        {
            get => _classItemToShapeAssignments;

            set
            {
                // Handlers come off the old collection before the field is replaced, because
                // UnSubscribeFromEvents works on the field and would otherwise miss the old
                // collection.
                if (_classItemToShapeAssignments != null)
                {
                    UnSubscribeFromEvents();
                }

                _classItemToShapeAssignments = value;

                if (_classItemToShapeAssignments != null)
                {
                    SubscribeToEvents();
                }
                // IsAssigned is re-evaluated against the new collection; a null collection reads
                // as false.
                OnPropertyChanged(nameof(IsAssigned));
            }
        }

        /// <summary>
        /// Gets and sets Shape property.
        /// </summary>
        public IShape Shape
        {
            get => _shape;
            set
            {
                _shape = value;
                OnPropertyChanged(nameof(Shape));
                // IsEnabled depends on Shape, so it is raised here as well.
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        /// <summary>
        /// Gets the class item name
        /// </summary>
        public string Name
        {
            get => _classItem?.Class;

            set
            {
                // With no class item the name cannot be stored, so the set is ignored and nothing
                // is raised.
                if (_classItem != null)
                {
                    _classItem.Class = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Indicates tha this is class item has been assigned
        /// </summary>
        public bool IsAssigned
        {
            // True when any assignment in the collection refers to this class item, using Equals;
            // a null collection gives false.
            get => _classItemToShapeAssignments?.Any(a => a.ClassItem.Equals(_classItem)) ?? false;

            set
            {
                if (_classItemToShapeAssignments != null)
                {
                    // Example: the collection holds (A, S) and this item is B with Shape S;
                    // setting true removes (A, S) and adds (B, S), so this path leaves one
                    // assignment per shape.
                    if (value)
                    {
                        // If we already have an assignment with the given shape, remove it because a new one will replace it.
                        ClassItemToShapeAssignment shapeAssignment = _classItemToShapeAssignments.FirstOrDefault(a => a.Shape.Equals(Shape));
                        if (shapeAssignment != null)
                        {
                            _classItemToShapeAssignments.Remove(shapeAssignment);
                        }
                        // Without a shape, setting true only removes a match; nothing is added, so
                        // IsAssigned can stay false.
                        if (Shape != null)
                        {
                            var assignment = new ClassItemToShapeAssignment(_classItem, Shape);
                            _classItemToShapeAssignments.Add(assignment);
                        }
                    }
                    else
                    {
                        // Only the first assignment that refers to this class item is removed.
                        ClassItemToShapeAssignment classItemAssignment = _classItemToShapeAssignments.FirstOrDefault(a => a.ClassItem.Equals(_classItem));
                        if (classItemAssignment != null)
                        {
                            _classItemToShapeAssignments.Remove(classItemAssignment);
                        }
                    }
                    // Raised directly as well as through the collection handlers, so the view
                    // updates after a set from here.
                    OnPropertyChanged(nameof(IsAssigned));
                    OnPropertyChanged(nameof(IsEnabled));
                }
            }
        }

        private void UnSubscribeFromEvents()
        {
            _classItemToShapeAssignments.InsertedItem -= _ClassItemToShapeAssignments_InsertedItem;
            _classItemToShapeAssignments.RemovedItem -= _ClassItemToShapeAssignments_RemovedItem;
            _classItemToShapeAssignments.Cleared -= _ClassItemToShapeAssignments_Cleared;
        }

        /// <summary>
        /// Each call adds another handler, so it is called only after UnSubscribeFromEvents or on a
        /// collection that has no handlers from this object yet.
        /// </summary>
        internal void SubscribeToEvents()
        {
            _classItemToShapeAssignments.InsertedItem += _ClassItemToShapeAssignments_InsertedItem;
            _classItemToShapeAssignments.RemovedItem += _ClassItemToShapeAssignments_RemovedItem;
            _classItemToShapeAssignments.Cleared += _ClassItemToShapeAssignments_Cleared;
        }

        /// <summary>
        /// Indictes that this is a class item is enabled
        /// </summary>
        public bool IsEnabled => IsAssigned || Shape != null;

        #endregion

        #region Event Handlers

        private void _classItem_Changed(object sender, ChangedEventArgs e)
        {
            // Only a change whose flags include the class bit affects Name; other state changes
            // are ignored.
            if ((e.StateFlags & ClassItem.SfClass) != 0)
            {
                OnPropertyChanged(nameof(Name));
            }
        }

        private void _ClassItemToShapeAssignments_RemovedItem(object sender, CollectionRemoveEventArgs<ClassItemToShapeAssignment> e)
        {
            // Make sure the change relates to our Class
            if (e.Value.ClassItem.Equals(_classItem))
            {
                OnPropertyChanged(nameof(IsEnabled));
                OnPropertyChanged(nameof(IsAssigned));
            }
        }

        private void _ClassItemToShapeAssignments_InsertedItem(object sender, CollectionInsertEventArgs<ClassItemToShapeAssignment> e)
        {
            // Make sure the change relates to our Class
            if (e.Value.ClassItem.Equals(_classItem))
            {
                OnPropertyChanged(nameof(IsEnabled));
                OnPropertyChanged(nameof(IsAssigned));
            }
        }

        private void _ClassItemToShapeAssignments_Cleared(object sender, System.EventArgs e)
        {
            // Clearing can remove this item's assignment without reporting which items went, so
            // both properties are always raised.
            OnPropertyChanged(nameof(IsEnabled));
            OnPropertyChanged(nameof(IsAssigned));
        }

        #endregion

        #region START TO SUSPEND HANDLE EVENTS SECTION

        /// <summary>
        /// Remove Event Subscription temporarily
        /// </summary>
        public void SuspendEvents()
        {
            UnSubscribeFromEvents();
            _classItem.Changed -= _classItem_Changed;
        }

        /// <summary>
        /// Add Event Subscription
        /// </summary>
        public void ResumeEvents()
        {
            // Handlers are removed first so that resuming without a prior suspend does not attach
            // them twice.
            UnSubscribeFromEvents();
            _classItem.Changed -= _classItem_Changed;

            SubscribeToEvents();
            _classItem.Changed += _classItem_Changed;
            
            // Changes made while suspended were not reported, so Name, IsAssigned and IsEnabled
            // are raised once on resume.
            OnPropertyChanged(nameof(Name));
            OnPropertyChanged(nameof(IsAssigned));
            OnPropertyChanged(nameof(IsEnabled));
        }
        #endregion
    }
}
