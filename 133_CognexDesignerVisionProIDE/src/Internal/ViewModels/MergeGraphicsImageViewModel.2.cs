using Cognex.Designer.Core.ObjectModel;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
  /// <summary>
  /// ViewModel holding an image object to preview in the merge graphics editor UI
  /// </summary>
  class MergeGraphicsImageViewModel : NotifyObject
  {
    /// <summary>
    /// Backing fields for the properties below; all are plain assignments with no validation, so
    /// null paths or keys are stored as given.
    /// </summary>
    bool _IsSelected;
    string _sBlockpath;
    ICogImage _image;
    string _sPath;
    string _sPinKey;


    /// <summary>
    /// BlockPath - path of the block that provides the image
    /// </summary>
    public string BlockPath { get => _sBlockpath; set => _sBlockpath = value; }

    /// <summary>
    /// Image - contains the VPRO image
    /// </summary>
    public ICogImage Image { get => _image; set { _image = value; } }
    /// <summary>
    /// Only this property raises change notification; BlockPath, Image, Path and PinKey do not, so
    /// the UI won't see later changes to them.
    /// </summary>
    public bool IsSelected
    {
      set
      {
        _IsSelected = value;
        OnPropertyChanged(nameof(IsSelected));
      }
      get
      {
        return _IsSelected;
      }
    }
    /// <summary>
    /// Path in string format to show in  Merge graphics UI
    /// </summary>
    public string Path { get => _sPath; set => _sPath = value; }

    /// <summary>
    /// Property to hold the internal pin key
    /// </summary>
    public string PinKey { get => _sPinKey; set => _sPinKey = value; }
  }
}
