using System;

using Cognex.Designer.Core.ObjectModel;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
  /// <summary>
  /// ViewModel holding a record object to preview in the merge graphics editor UI
  /// </summary>
  class MergeGraphicsRecordViewModel : NotifyObject
  {
    bool _IsSelected;
    string _BlockPath;
    string _DisplayName;
    ICogRecord _GraphicRecord;
    string _GraphicRecordKey;
    int _Index;
    string _sPath;
    string _sPinKey;
    /// <summary>
    /// BlockPath - path of the block that provides the record
    /// </summary>
    public string BlockPath { get => _BlockPath; set => _BlockPath = value; }

    /// <summary>
    /// Record DisplayName to show in Merge Graphics UI
    /// </summary>
    public string DisplayName { get => _DisplayName; set => _DisplayName = value; }

    /// <summary>
    /// No notification on assignment; set the record before the entry is bound so the preview picks
    /// it up.
    /// </summary>
    public ICogRecord GraphicRecord { get => _GraphicRecord; set => _GraphicRecord = value; }

    /// <summary>
    /// Key of the graphic record within its source; stored as given, with no uniqueness check here.
    /// </summary>
    public string GraphicRecordKey { get => _GraphicRecordKey; set { _GraphicRecordKey = value; } }
    /// <summary>
    /// Position of the record; it is not range-checked here.
    /// </summary>
    public int Index { get => _Index; set => _Index = value; }
    /// <summary>
    /// Selection is the one notifying property; the others are expected to be filled in before
    /// display.
    /// </summary>
    public bool IsSelected { get => _IsSelected; set { _IsSelected = value; OnPropertyChanged(nameof(IsSelected)); } }
    /// <summary>
    /// Path in string format to show in  Merge graphics UI
    /// </summary>
    public string Path { get => _sPath; set => _sPath = value; }
    /// <summary>
    /// Property to hold the internal pin key
    /// </summary>
    public string PinKey { get => _sPinKey; set { _sPinKey = value; } }
  }
}
