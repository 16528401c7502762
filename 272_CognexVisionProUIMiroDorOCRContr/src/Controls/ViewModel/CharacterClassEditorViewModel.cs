/*
 * Keeps a sorted, selectable list of character-assignment view models in step with an OCR tool's
 * assignment collection and with the rectangle graphics found under the record path
 * DatabaseImage.Features. Setting Assignments rebuilds the list. For a live
 * ClassItemToShapeAssignmentCollection it also follows the collection's insert, remove and clear
 * events and re-sorts through the tool's operator. Setting Record changes which graphics are
 * watched. Selection flows both ways: a view model's IsSelected selects the matching rectangle,
 * and a rectangle's selection change sets IsSelected on the matching view model, with the two
 * paired by the shared comparer on their bounding rectangles.
 */
using EventArgs = System.EventArgs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using MivaNix;
using MivaNix.ELCore;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.MiroDor.OCR.Controls.Extensions;
using Cognex.Rbbt;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel
{
    public class CharacterClassEditorViewModel : NotifyObject
    {
        /// <summary>
        /// Bit tested in graphic Changed events; only changes that carry it are handled as
        /// selection changes.
        /// </summary>
        private const long SelectionStateFlag = 128L;

        private Record _record;
        private GraphicCollection _toolResultGraphics;
        public OCRTool Tool { get; set; }

        /// <summary>
        /// Path that GetGraphics walks one segment at a time to reach the graphics collection
        /// inside the record.
        /// </summary>
        private readonly IEnumerable<string> _recordPathSegments = "DatabaseImage.Features".Split('.');
        private const string RecordPath = "DatabaseImage.Features";
        public SortableObservableCollection<OCRClassItemToShapeAssignmentViewModel> SortedAssignments { get; } = new SortableObservableCollection<OCRClassItemToShapeAssignmentViewModel>();
        /// <summary>
        /// Holds either a ClassItemToShapeAssignmentCollection, which is tracked live and sorted,
        /// or any IEnumerable of ICharacterAssignment, which is copied once; any other value leaves
        /// the list empty.
        /// </summary>
        private object _assignments;

        public object Assignments
        {
            get => _assignments;
            set
            {
                // Detach from the previous collection first so its later inserts and removals no
                // longer reach this list.
                if (_assignments is ClassItemToShapeAssignmentCollection oldAssignments)
                {
                    UnsubscribeFromEvents(oldAssignments);
                }

                _assignments = value;
                // Clearing runs before notifications are suspended, so the view sees the reset;
                // the adds that follow happen while notifications are suspended.
                ClearSortedAssignments();
                SortedAssignments.SuspendCollectionChangedEvent();
                if (_assignments is ClassItemToShapeAssignmentCollection assignments)
                {
                    foreach (var assignment in assignments)
                    {
                        AddViewModelFor(assignment);
                    }

                    SubscribeToEvents(assignments);
                    this.SortAssignments();
                }
                else if (_assignments is IEnumerable<ICharacterAssignment> characterAssignments)
                {
                    // Items of a plain sequence get view models without property handlers and stay
                    // unsorted, so their bounding-rectangle and selection changes are not
                    // followed.
                    foreach (var assignment in characterAssignments)
                    {
                        AddViewModelFor(assignment);
                    }
                }
                SortedAssignments.ResumeCollectionChangedEvent();
            }
        }

        private void OnSelectedChanged(object sender, PropertyChangedEventArgs e)
        {
            this.SelectRelatedRectangle(sender as OCRClassItemToShapeAssignmentViewModel);
        }

        private void SelectRelatedRectangle(OCRClassItemToShapeAssignmentViewModel vm)
        {
            if (vm == null) return;
            // Pairs the view model with the first rectangle graphic the comparer matches against
            // its bounding rectangle; nothing happens when there are no graphics or no match.
            _toolResultGraphics?.OfType<RectangleAffine>().FirstOrDefault(r => CenterPointEqualityComparerImp.Comparer.Equals(vm.BoundingRectangle, r)).IfValue(rect =>
            {
                // The rectangle's selection is mirrored only while at most one view model is
                // selected, so a multi-selection in the list is not pushed to the graphics.
                var count = SortedAssignments.Count(ass => ass.IsSelected);
                if (count <= 1)
                {
                    rect.Selected = vm.IsSelected;
                }
            });
        }

        private void OnBoundingRectangleChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is OCRClassItemToShapeAssignmentViewModel ass)) return;
            // A re-sort runs only for the rectangle equal to LastSelectedRectangle, or for a shape
            // that is not a RectangleAffine; edits to other rectangles are ignored here.
            if (ass.Model.Shape is RectangleAffine rec && !CenterPointEqualityComparerImp.Comparer.Equals(LastSelectedRectangle, rec)) return;
            LastRectangle = ass.BoundingRectangle;

            SortAssignments();
        }

        internal void SortAssignments()
        {
            // Sorting is defined only for the live collection; for plain sequences the list keeps
            // insertion order.
            if (!(Assignments is ClassItemToShapeAssignmentCollection assignmentColleciton))
            {
                return;
            }

            // A SecurityViolationException from the operator is swallowed, which skips both the
            // sort and the AssignmentsSorted event.
            try
            {
                // The operator decides the order; a missing tool, operator or result leaves the
                // list unchanged and AssignmentsSorted is not raised.
                var sortedAssignments = Tool?.Operator?.SortCharacters(assignmentColleciton);
                if (sortedAssignments == null)
                {
                    return;
                }

                // Reorders the view models to match the operator's order, keyed by the original
                // assignment each one wraps.
                this.SortedAssignments.Sort(vm => vm.Model.GetOriginalAssignment<ClassItemToShapeAssignment>(), sortedAssignments);
                OnAssignmentsSorted();
            }
            catch (SecurityViolationException)
            {
            }
        }

        public event EventHandler AssignmentsSorted; 

        private void OnAssignmentsSorted()
        {
            AssignmentsSorted?.Invoke(this, EventArgs.Empty);
        }

        public Record Record
        {
            get => _record;
            set
            {
                // Setting the same record again does nothing, so handlers are not attached twice.
                if (value == _record) return;
                _record = value;
                // Handlers leave the old graphics before the field is replaced; doing it
                // afterwards would leave them on a collection that is no longer tracked.
                UnsubscribeFromGraphicsElementChanged();
                _toolResultGraphics = GetGraphics();
                // Current list selection is applied to the new rectangles before subscribing, so
                // this sync does not come back through SelectedGraphics_Changed.
                UpdateGraphicsSelection();
                SubscribeToGraphicsElementChanged();
            }
        }

        private void UpdateGraphicsSelection()
        {
            foreach (var sortedItem in SortedAssignments.Where(a => a.IsSelected))
            {
                this.SelectRelatedRectangle(sortedItem);
            }
        }

        private void SubscribeToGraphicsElementChanged()
        {
            if (_toolResultGraphics == null) return;
            foreach (var graphic in _toolResultGraphics)
            {
                graphic.Changed += SelectedGraphics_Changed;
            }
        }

        private void UnsubscribeFromGraphicsElementChanged()
        {
            if (_toolResultGraphics == null) return;
            foreach (var graphic in _toolResultGraphics)
            {
                graphic.Changed -= SelectedGraphics_Changed;
            }
        }

        private void SelectedGraphics_Changed(object sender, ChangedEventArgs e)
        {
            if (!(sender is RectangleAffine rectangle)) return;
            if (_toolResultGraphics == null) return;
            // Geometry and other changes are ignored; only the selection bit maps back to
            // IsSelected.
            if (!e.StateFlags.HasFlag(SelectionStateFlag)) return;
            var assignmentViewModel = SortedAssignments.FirstOrDefault(item => CenterPointEqualityComparerImp.Comparer.Equals(item.BoundingRectangle, rectangle));
            if (assignmentViewModel == null) { return; }
            // Setting IsSelected raises OnSelectedChanged, which may write the same state back to
            // this rectangle.
            assignmentViewModel.IsSelected = rectangle.Selected;
        }

        private GraphicCollection GetGraphics()
        {
            var subRecord = Record;
            foreach (var recordSegment in _recordPathSegments)
            {
                // Returns null as soon as a segment is missing, for example a record with
                // DatabaseImage but no Features under it.
                if (subRecord?.SubRecords?.ContainsKey(recordSegment) != true) return null;

                subRecord = subRecord.SubRecords.GetRecord(recordSegment);
            }
            // Null when the final record's content is not a GraphicCollection.
            return subRecord?.Content as GraphicCollection;
        }

        private void SubscribeToEvents(ClassItemToShapeAssignmentCollection assignments)
        {
            if (assignments == null) return;
            assignments.Cleared += Collection_Cleared;
            assignments.InsertedItem += Collection_InsertedItem;
            assignments.RemovedItem += Collection_RemovedItem;
        }

        private void UnsubscribeFromEvents(ClassItemToShapeAssignmentCollection assigments)
        {
            if (assigments == null) return;
            assigments.Cleared -= Collection_Cleared;
            assigments.InsertedItem -= Collection_InsertedItem;
            assigments.RemovedItem -= Collection_RemovedItem;
        }

        private void Collection_Cleared(object sender, EventArgs e)
        {
            this.ClearSortedAssignments();
        }

        private void ClearSortedAssignments()
        {
            // Each view model is unhooked and disposed before the list is emptied, so none keeps
            // handlers on its assignment.
            foreach (OCRClassItemToShapeAssignmentViewModel item in (SortedAssignments))
            {
                UnsubscribeFromEvents(item);
                item.Dispose();
            }

            SortedAssignments.Clear();
        }

        private void Collection_InsertedItem(object sender, CollectionInsertEventArgs<ClassItemToShapeAssignment> e)
        {
            AddViewModelFor(e.Value);
            // The new view model is appended at the end, then the sort moves it into the
            // operator's order.
            SortAssignments();
        }

        private void Collection_RemovedItem(object sender, CollectionRemoveEventArgs<ClassItemToShapeAssignment> e)
        {
            // Matching is by character identifier and rectangle rather than by instance, because
            // the removed item is wrapped in a new CharacterAssignment; ToList lets the loop
            // remove from the list it filters, and no re-sort follows.
            foreach (var item in SortedAssignments.Where(p => p.IsWrappingAssignment(new CharacterAssignment(e.Value as OCRClassItemToShapeAssignment))).ToList())
            {
                UnsubscribeFromEvents(item);
                SortedAssignments.Remove(item);
                item.Dispose();
            }
        }

        private void SubscribeToEvents(OCRClassItemToShapeAssignmentViewModel item)
        {
            // WPF's weak-event manager is used, so the view models do not keep this editor alive;
            // each handler listens to a single property name.
            PropertyChangedEventManager.AddHandler(item, OnBoundingRectangleChanged, nameof(OCRClassItemToShapeAssignmentViewModel.BoundingRectangle));
            PropertyChangedEventManager.AddHandler(item, OnSelectedChanged, nameof(OCRClassItemToShapeAssignmentViewModel.IsSelected));
        }

        private void UnsubscribeFromEvents(OCRClassItemToShapeAssignmentViewModel item)
        {
            PropertyChangedEventManager.RemoveHandler(item, OnBoundingRectangleChanged, nameof(OCRClassItemToShapeAssignmentViewModel.BoundingRectangle));
            PropertyChangedEventManager.RemoveHandler(item, OnSelectedChanged, nameof(OCRClassItemToShapeAssignmentViewModel.IsSelected));
        }

        private void AddViewModelFor(ClassItemToShapeAssignment assignment)
        {
            // Wraps the collection item in a CharacterAssignment before building the view model;
            // unlike the ICharacterAssignment overload, this path subscribes to its property
            // changes.
            var viewModel = new OCRClassItemToShapeAssignmentViewModel(new CharacterAssignment(assignment as OCRClassItemToShapeAssignment));
            SubscribeToEvents(viewModel);
            SortedAssignments.Add(viewModel);
        }

        private void AddViewModelFor(ICharacterAssignment assignment)
        {
            var viewModel = new OCRClassItemToShapeAssignmentViewModel(assignment);
            SortedAssignments.Add(viewModel);
        }
        public IImage Image { get; set; }


        /// <summary>
        /// Set from the view model's bounding rectangle when the rectangle matching
        /// LastSelectedRectangle changes.
        /// </summary>
        public RectangleAffine LastRectangle { get; set; }

        /// <summary>
        /// Set from outside; decides which rectangle edits cause a re-sort in
        /// OnBoundingRectangleChanged.
        /// </summary>
        public RectangleAffine LastSelectedRectangle { get; set; }
    }
}
