using EventArgs = System.EventArgs;
using Cognex.Rbbt;
using MivaNix;
using MivaNix.ELCore;
using MivaNix.SmartLine;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.SmartLine.Controls.Properties;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;

namespace Cognex.VisionProUI.SmartLine.Controls.ViewModels
{
  /// <summary>
  /// Keeps one ClassItemToShapeAssignmentViewModel per ClassItem. It links class items to the line
  /// segment of the composite graphic selected in the last run's result graphics.
  /// </summary>
  public class ClassItemDatabaseViewModel : MultiThreadedViewModel, ISubjectEventListener
  {
    #region Variables
    /// <summary>
    /// The first token is skipped because the walk starts at LastRunRecord itself, leaving
    /// "InputImage" then "CompositeResultGraphics".
    /// </summary>
    private readonly IEnumerable<string> RecordPathSegments = "LastRun.InputImage.CompositeResultGraphics".Split(new[] { '.' }).Skip(1);
    private const string RecordPath = "LastRun.InputImage.CompositeResultGraphics";
    private GraphicCollection _toolResultGraphics;
    private ClassItemCollection _classItems;
    private ClassItemToShapeAssignmentCollection _classItemToShapeAssignments;
    private Record _lastRunRecord;
    private ICommand _add;
    private ICommand _remove;
    private ClassItemToShapeAssignmentViewModel _selectedClassItemToShapeAssignment;
    private SmartLineResults _results;
    private IShape _shape;
    #endregion

    #region Constructor
    /// <summary>Initializes a new instance of the <see cref="ClassItemDatabaseViewModel"/> class.</summary>
    /// <param name="dispatcher">The dispatcher to be used.</param>
    public ClassItemDatabaseViewModel(Dispatcher dispatcher)
    {
      CurrentDispatcher = dispatcher;
      ClassToShapeAssignments = new ObservableCollection<ClassItemToShapeAssignmentViewModel>();
    }
    #endregion

    #region Properties
    /// <summary>Gets or sets the class items.</summary>
    /// <value>The class items.</value>
    public ClassItemCollection ClassItems
    {
      get => _classItems;
      set
      {
        // Handlers are detached from the old collection before it is replaced, so its later events
        // can't change these rows.
        UnSubscribeFromClassEvents();
        InvokeAction(() => ClassToShapeAssignments?.Clear());
        _classItems = value;
        SubscribeToClassEvents();
        if(_classItems != null && ClassToShapeAssignments != null)
        {
          foreach (var classItem in _classItems)
          {
            // Since C# 5 each foreach pass has its own classItem, so each queued lambda adds the
            // item of its own pass.
            InvokeAction(() => ClassToShapeAssignments.Add(new ClassItemToShapeAssignmentViewModel(classItem, ClassItemToShapeAssignments, Shape)));
          }
        }
      }
    }

    /// <summary>Gets or sets the class item to shape assignments.</summary>
    /// <value>The class item to shape assignments.</value>
    public ClassItemToShapeAssignmentCollection ClassItemToShapeAssignments
    {
      get => _classItemToShapeAssignments;
      set
      {
        _classItemToShapeAssignments = value;
        // Rebuilds the assignments from Results first, then hands the new collection to every row.
        AssignClassItemsBasedOnResults();
        foreach (var item in ClassToShapeAssignments)
        {
          item.ClassItemToShapeAssignments = _classItemToShapeAssignments;
        }
      }
    }

    /// <summary>Gets or sets the object the last run record which is provided from LineMax.</summary>
    /// <value>The record of the last run.</value>
    public Record LastRunRecord
    {
      get => _lastRunRecord;
      set
      {
        // Must run before _lastRunRecord changes, because it unsubscribes from the graphics found
        // under the old record.
        UnsubscribeFromGraphicsElementChanged();
        _lastRunRecord = value;
        SetToolresultGraphics();
        SubscribeToGraphicsElementChanged();
        ClassItemToShapeAssignments?.Clear();
        // The shape is re-read from the selection in the new graphics, so a stale segment is not
        // kept.
        SetShapeFromSmartLineResults();
      }
    }

    /// <summary>Gets the add command.</summary>
    /// <value>The add command.</value>
    public ICommand Add => _add ?? (_add = new RelayCommand((o) =>
                                                  {
                                                    if(ClassItems != null)
                                                    {
                                                      var newClassName = new ClassItem(GenerateNewClassName());
                                                      ClassItems.Add(newClassName);
                                                      // Relies on the InsertedItem handler having already
                                                      // added a row for the new item. If no row matches,
                                                      // First throws.
                                                      SetSelectedClassItemToShapeAssignmentByIndex(ClassToShapeAssignments.IndexOf(ClassToShapeAssignments.First(item => item.ClassItem == newClassName)));
                                                    }
                                                  }));

    /// <summary>Gets the remove command.</summary>
    /// <value>The remove command.</value>
    public ICommand Remove => _remove ?? (_remove = new RelayCommand((o) =>
                                                     {
                                                       var currentIndex = ClassToShapeAssignments.IndexOf(SelectedClassItemToShapeAssignment);
                                                       if(System.Windows.MessageBox.Show(string.Format(Resources.SmartLine_RemoveClassItem_WarningText, ClassToShapeAssignments[currentIndex].Name), Resources.RemoveClass,
                                                            System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                                                       {
                                                         // Selects the row above the removed one. At index 0
                                                         // this gives -1, which falls back to the first
                                                         // remaining row, or to null when none remain.
                                                         var nextIndexToSelect = currentIndex - 1;
                                                         try
                                                         {
                                                           ClassItems.Remove(SelectedClassItemToShapeAssignment.ClassItem);
                                                           InvokeAction(() => ClassToShapeAssignments.Remove(SelectedClassItemToShapeAssignment));
                                                         }
                                                         catch(Exception e)
                                                         {
                                                           // A failed removal is reported, and the selection
                                                           // still moves.
                                                           System.Windows.MessageBox.Show(e.Message, Resources.TrainingError, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                                                         }

                                                         SetSelectedClassItemToShapeAssignmentByIndex(nextIndexToSelect);
                                                       }
                                                     }, o => SelectedClassItemToShapeAssignment != null));


    public ObservableCollection<ClassItemToShapeAssignmentViewModel> ClassToShapeAssignments { get; }

    /// <summary>Gets or sets the selected class item to shape assignment.</summary>
    /// <value>The selected class item to shape assignment.</value>
    public ClassItemToShapeAssignmentViewModel SelectedClassItemToShapeAssignment
    {
      set => SetBackingField(ref _selectedClassItemToShapeAssignment, value);
      get => _selectedClassItemToShapeAssignment;
    }

    /// <summary>Gets or sets the results.</summary>
    /// <value>The results.</value>
    public SmartLineResults Results
    {
      get => _results;
      internal set
      {
        _results = value;
        AssignClassItemsBasedOnResults();
      }
    }
    #endregion

    #region Private Methods

    private void AssignClassItemsBasedOnResults()
    {
      // Only results that carry a class take part, sorted by class name.
      var smartLineToolClasses = Results?.Where(item => item?.SegmentResult?.ClassItem != null).OrderBy(item => item.SegmentResult.ClassItem.Class);

      if(smartLineToolClasses != null && ClassItemToShapeAssignments != null)
      {
        // Nothing is cleared when Results or the assignment collection is null.
        ClassItemToShapeAssignments.Clear();
        // ReSharper disable once LoopCanBePartlyConvertedToQuery
        foreach (var item in smartLineToolClasses)
        {
          // Results whose class has no row here are left out.
          if(ClassToShapeAssignments.Any(assigment => assigment.ClassItem.Identifier == item.SegmentResult.ClassItem.Identifier))
          {
            // Results that carry a class are expected to have a LineMaxResult; a null one throws
            // here.
            ClassItemToShapeAssignments.Add(new ClassItemToShapeAssignment(item.SegmentResult.ClassItem, item.LineMaxResult.GetLineSegment()));
          }
        }
      }
    }

    /// <summary>Sets the selected class item to shape assignment by index.</summary>
    /// <param name="nextSelectedItemIndex">Index of the next selected item.</param>
    private void SetSelectedClassItemToShapeAssignmentByIndex(int nextSelectedItemIndex)
    {
      // Valid indexes are 0 to Count-1. Anything else selects the first row, or null when the list
      // is empty.
      if(nextSelectedItemIndex > -1 && nextSelectedItemIndex < ClassToShapeAssignments.Count)
      {
        SelectedClassItemToShapeAssignment = ClassToShapeAssignments[nextSelectedItemIndex];
      }
      else if(ClassToShapeAssignments.Count > 0)
      {
        SelectedClassItemToShapeAssignment = ClassToShapeAssignments.First();
      }
      else
      {
        SelectedClassItemToShapeAssignment = null;
      }
    }

    /// <summary>Gets or sets the shape.</summary>
    /// <value>The shape.</value>
    private IShape Shape
    {
      get => _shape;
      set
      {
        _shape = value;
        foreach (var item in ClassToShapeAssignments)
        {
          item.Shape = _shape;
        }
      }
    }


    /// <summary>Handles the Cleared event of the Classes control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void Classes_Cleared(object sender, EventArgs e)
    {
      InvokeAction(() => ClassToShapeAssignments.Clear());
      ClassItemToShapeAssignments.Clear();
    }

    /// <summary>Handles the RemovedItem event of the Classes control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="CollectionRemoveEventArgs{ClassItem}"/> instance containing the event data.</param>
    private void Classes_RemovedItem(object sender, CollectionRemoveEventArgs<ClassItem> e)
    {
      var itemToRemove = ClassToShapeAssignments.FirstOrDefault(l => l.ClassItem.Equals(e.Value));
      // Suspended first so the row stops reacting before it leaves the list.
      itemToRemove?.SuspendEvents();
      if(itemToRemove != null)
      {
        InvokeAction(() => ClassToShapeAssignments.Remove(itemToRemove));
        ClassItemToShapeAssignments.Remove(ClassItemToShapeAssignments.FirstOrDefault(item => item.ClassItem.Identifier == e.Value.Identifier));
      }
    }

    /// <summary>Handles the InsertedItem event of the Classes control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="CollectionInsertEventArgs{ClassItem}"/> instance containing the event data.</param>
    private void Classes_InsertedItem(object sender, CollectionInsertEventArgs<ClassItem> e)
    {
      InvokeAction(() => ClassToShapeAssignments.Add(new ClassItemToShapeAssignmentViewModel(e.Value, ClassItemToShapeAssignments, Shape)));
    }

    /// <summary>Handles the Changed event of the SelectedGraphics control.</summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="ChangedEventArgs"/> instance containing the event data.</param>
    private void SelectedGraphics_Changed(object sender, ChangedEventArgs e)
    {
      // Only selection changes on composite shapes matter; other flags and graphic types are
      // ignored.
      if((e.StateFlags & GraphicInteractiveBase.SfSelected) != 0 && (sender is CompositeShape))
      {
        SetShapeFromSmartLineResults();
      }
    }

    /// <summary>Sets the shape from the results.</summary>
    private void SetShapeFromSmartLineResults()
    {
      // The position among CompositeShape graphics is used as the index into Results, so both must
      // be in the same order. For example, graphics [label, composite, composite(selected)] give
      // index 1. When nothing is selected the index is -1 and the shape is null.
      int index = _toolResultGraphics?.OfType<CompositeShape>().ToList().FindIndex(g => g.Selected) ?? -1;
      Shape = (index == -1 || index >= Results?.Count) ? null : Results?[index]?.LineMaxResult.GetLineSegment();
    }

    /// <summary>Unsubscribes from graphics element changed.</summary>
    private void UnsubscribeFromGraphicsElementChanged()
    {
      if(_toolResultGraphics != null)
      {
        foreach (var item in _toolResultGraphics)
        {
          item.Changed -= SelectedGraphics_Changed;
        }
      }
    }

    /// <summary>Sets the tool result graphics from the last run record.</summary>
    private void SetToolresultGraphics()
    {
      var record = LastRunRecord;
      _toolResultGraphics = null;
      // Any missing segment, null record or exception returns early. That leaves
      // _toolResultGraphics null.
      foreach (var tokenString in RecordPathSegments)
      {
        try
        {
          if(record == null || !record.SubRecords.ContainsKey(tokenString))
            return;
        }
        catch
        {
          return;
        }

        record = record.SubRecords.GetRecord(tokenString);
      }
      // A record whose content is not a GraphicCollection throws InvalidCastException here.
      _toolResultGraphics = ((GraphicCollection)record?.Content);
    }

    /// <summary>Subscribes to graphics element changed.</summary>
    private void SubscribeToGraphicsElementChanged()
    {
      if(_toolResultGraphics != null)
      {
        foreach (var item in _toolResultGraphics)
        {
          item.Changed += SelectedGraphics_Changed;
        }
      }
    }

    /// <summary>Generates the name of the new class.</summary>
    /// <returns>String of the new class name.</returns>
    private string GenerateNewClassName()
    {
      // Returns the lowest free number. With only ClassItem2 taken, the result is ClassItem1. With
      // ClassItem1 and ClassItem2 taken, it is ClassItem3.
      int i = 0;
      string className = string.Empty;
      do
      {
        className = $"ClassItem{++i}";
      }
      while(ClassItems.Any(l => l.Class.Equals(className)));

      return className;
    }

    /// <summary>Subscribes to class events.</summary>
    private void SubscribeToClassEvents()
    {
      if(_classItems != null)
      {
        _classItems.InsertedItem += Classes_InsertedItem;
        _classItems.RemovedItem += Classes_RemovedItem;
        _classItems.Cleared += Classes_Cleared;
      }
    }

    /// <summary>Unsubscribes from class events.</summary>
    private void UnSubscribeFromClassEvents()
    {
      if(_classItems != null)
      {
        _classItems.InsertedItem -= Classes_InsertedItem;
        _classItems.RemovedItem -= Classes_RemovedItem;
        _classItems.Cleared -= Classes_Cleared;
      }
    }
    #endregion

    #region ISubjectEventListener Implementations

    public void SuspendEvents()
    {
      foreach (var classToShapeAssignment in ClassToShapeAssignments)
      {
        classToShapeAssignment.SuspendEvents();
      }
      UnSubscribeFromClassEvents();
      UnsubscribeFromGraphicsElementChanged();
    }

    public void ResumeEvents()
    {
      // Unsubscribing first keeps a second call, or a call without a prior SuspendEvents, from
      // adding duplicate handlers.
      OnPropertyChanged(nameof(ClassItems)); // Trigger for the ClassItemDatabaseViewModel so any classes can be updated.
      // ReSharper disable once HeapView.ObjectAllocation.Possible
      foreach (var classToShapeAssignment in ClassToShapeAssignments)
      {
        classToShapeAssignment.ResumeEvents();
      }
      UnSubscribeFromClassEvents();
      UnsubscribeFromGraphicsElementChanged();
      SubscribeToClassEvents();
      SubscribeToGraphicsElementChanged();
    }
    #endregion
  }
}
