using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using MivaNix;
using MivaNix.ELCore;
using MivaNix.ELCore.Implementation;
using MivaNix.ImageProcessing;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Properties;

namespace Cognex.VisionProUI.MiroDor.Segment.Controls
{
  /// <summary>
  /// View model for the segment editor; it owns the toolbar and passes the subject and in-use state
  /// down to every tab view model.
  /// </summary>
  public class SegmentEditViewModel : ToolEditBaseViewModel<SegmentTool>
  {
    /// <summary>
    /// Starts with one free slot, so at most one caller holds it at a time.
    /// </summary>
    public SemaphoreSlim SubjectChangingSemaphore { get; } = new SemaphoreSlim(1, 1);

    /// <summary>Construct a new <see cref="SegmentEditViewModel"/>.</summary>
    /// <param name="viewModels">Tab's viewmodels.</param>
    public SegmentEditViewModel(List<Controls.ViewModel.SegmentViewModel> viewModels)
    {
      _tabVms = viewModels;
      foreach (var viewModel in _tabVms)
      {
        viewModel.Parent = this;
        if (viewModel is Controls.ViewModel.TrainTabViewModel trainTabViewModel)
        {
          // The drawing control inside the train tab also needs this parent, not just the tab
          // itself.
          trainTabViewModel.DrawingControlViewModel.Parent = this;
        }
      }

      ToolBarItems.Add(RunToolBarButton);
      ToolBarItems.Add(LocalDisplayToolBarToggleButton);
      ToolBarItems.Add(FloatingDisplayToolBarButton);
      ToolBarItems.Add(ToolBarSeparator);
      ToolBarItems.Add(OpenToolBarButton);
      ToolBarItems.Add(SaveToolBarButton);
      ToolBarItems.Add(SaveAsToolBarButton);
      ToolBarItems.Add(ResetToolBarButton);
      ToolBarItems.Add(ToolBarSeparator);
      ToolBarItems.Add(ShowToolTipsToolBarToggleButton);
      ToolBarItems.Add(HelpToolBarButton);

      // The editor opens with the local display off; the graphics tab turns it on when selected.
      LocalDisplayToolBarToggleButton.IsChecked = false;
    }

    /// <summary>
    ///   <para>Represents the input image to be trained upon.</para>
    /// </summary>
    /// <value>Standard Get and Set.</value>
    public IImage Image
    {
      get
      {
        return Subject?.InputImage;
      }
      set
      {
        // With no subject the set is dropped and no change notice is raised.
        if (Subject != null)
        {
          Subject.InputImage = value;
          OnPropertyChanged("Image");
        }
      }
    }

    private string _selectedRecordKey;

    public string SelectedRecordKey
    {
      get { return _selectedRecordKey; }
      set
      {
        _selectedRecordKey = value;
        OnPropertyChanged("SelectedRecordKey");
      }
    }

    private void UpdateCurrentRecord()
    {
      Subject?.CreateCurrentRecord();
    }

    protected override void OnSubjectChanged()
    {
      // The base runs first so Subject is already updated before a class is added or the tabs are
      // informed.
      base.OnSubjectChanged();

      if (Subject != null)
      {
        // A tool with no classes gets one "Foreground" class, so the graphics tab's first-class
        // lookup finds a class.
        if (Subject.Pattern.Classes.Count == 0)
        {
          Subject.Pattern.Classes.Add(new ClassItem("Foreground"));
        }
      }

      foreach (var viewModel in _tabVms)
      {
        // Each tab gets the same subject, including null, so none keeps a reference to a tool that
        // was replaced.
        viewModel.Subject = Subject;
      }
    }

    /// <summary>
    /// Allows one to programmatically set the visibility of the "LocalDisplayToolBarToggleButton".  Being able to
    /// hide this button is convenient when you perform optimizations on the caller and also don't want to display
    /// multiple images in runtime mode.
    /// </summary>
    /// <param name="visibility">Use either <g>Visibility.Visible</g> or <g>Visibility.Hidden</g>.</param>
    public void SetLocalDisplayButtonVisibility(Visibility visibility)
    {
      LocalDisplayToolBarToggleButton.Visibility = visibility;
    }

    /// <summary>
    ///   <para>Gets the string value representing the name of the edit control.</para>
    /// </summary>
    /// <value>User-controllable, read-only property of the TypeName.</value>
    public override string EditControlName
    {
      get
      {
        return "GalsaVoEdit";
      }
    }

    /// <summary>
    /// String of HTML to view help from within the ControlGroup in RT Display
    /// </summary>
    public override string HelpXml
    {
      get
      {
        return Resources.Browsigator9x;
      }
    }

    /// <summary>Returns the tool result.</summary>
    /// <returns>Null</returns>
    protected override object GetToolResult()
    {
      return null;
    }

    protected override object OnLoadSubject(string filename)
    {
      var retValue = base.OnLoadSubject(filename);

      var tool = (SegmentTool)retValue;
      if (tool != null)
      {
        // Only the warning is shown; the tool with several classes is still loaded and returned.
        if ((tool.Pattern?.Classes?.Count ?? 0) > 1)
        {
          MessageBox.Show(Resources.LoadingMultiClass_WarningMessage, "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
      }

      return retValue;
    }

    protected override void UpdateSubjectInUseForComponents()
    {
      foreach (var viewModel in _tabVms)
        viewModel.SubjectInUse = SubjectInUse;
    }

    /// <summary>
    /// Releases the resources used by this object.
    /// </summary>
    public override void Dispose()
    {
      // Clearing the subject first lets the tabs drop their references before the base disposes.
      Subject = null;
      base.Dispose();
    }

    private readonly List<Controls.ViewModel.SegmentViewModel> _tabVms;
  }
}
