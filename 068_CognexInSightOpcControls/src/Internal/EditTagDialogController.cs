/*
 * Validates the tag name, access and data type entered in a tag edit dialog, and enables the
 * view's OK button only when the controller is initialized and the name is valid. Change calls
 * made before OnInitialized record baselines: the first name becomes the original name, and an
 * empty original name marks a new tag that gets a unique numbered name. Later change calls compare
 * against those baselines to drive HasDataChanged. Name problems are shown through the view's
 * error provider.
 */
using System;

using Cognex.InSight.Sensor;
using Cognex.InSight.Opc.Server;

using res=Cognex.InSight.Opc.Controls.Resources.OpcControls;
using sres=Cognex.InSight.Opc.Controls.Resources.GlobalResources;
using System.ServiceProcess;

namespace Cognex.InSight.Opc.Controls.Internal {
  internal class EditTagDialogController {

    private static String DefaultNewTagName = res.DefaultNewTagName;

    private readonly OpcInSightConfig _InSightConfig;
    private readonly IEditTagDialogView _View;

    private bool _IsInitialized;

    /// <summary>
    /// -1 means no value seen yet; the first OnAccessChanged or OnDataTypeChanged call records its
    /// argument as the baseline that later calls compare against.
    /// </summary>
    private Int32 _OriginalAccessIndex = -1;
    private Int32 _OriginalDataTypeIndex = -1;

    private bool _AccessHasChanged;
    private bool _DataTypeHasChanged;

    internal EditTagDialogController(IEditTagDialogView view, OpcInSightConfig inSightConfig) {
      _View = view;
      _InSightConfig = inSightConfig;
    }

    public Boolean HasDataChanged {
      get { return _TagNameHasChanged || _AccessHasChanged || _DataTypeHasChanged; }
    }

    private string _OriginalTagName = String.Empty;
    private bool _TagNameHasChanged;
    private bool _TagNameIsValid;
    private bool _IsNewTag;

    public void OnTagNameChanged(String tagName) {
      // Before initialization the incoming name is only recorded as the baseline and taken as
      // valid, so prefilled data raises no error.
      if (!_IsInitialized) {
        _OriginalTagName = tagName;
        _TagNameIsValid = true;
        return;
      }
      // An empty baseline marks a new tag. The loop finds the smallest suffix from 1 upward that
      // no tag in this sensor config uses. For example, with Tag1 and Tag2 taken, Tag becomes
      // Tag3. That name becomes the baseline, so this branch runs once.
      if (_OriginalTagName == string.Empty) {
        int i = 1;
        for (; _InSightConfig[tagName + i] != null; i++) ;
        tagName = tagName + (i).ToString();
        _OriginalTagName = tagName;
        _View.TagName = tagName;
        _IsNewTag = true;
      }

      if (!OpcTagConfig.IsValidTagName(tagName)) {
        _View.SetTagNameErrorProvider(res.TagNameInvalid);
        _TagNameIsValid = false;
      } else if (OpcTag.GetPredefinedTag(tagName) != null) {
        _View.SetTagNameErrorProvider(res.TagNameIsPredefined);
        _TagNameIsValid = false;
      } else {
        _View.SetTagNameErrorProvider(string.Empty);
        _TagNameIsValid = true;
        // A new tag counts as changed even under its generated name, so it is checked against
        // existing names. A renamed tag is checked only when its name differs, so keeping the
        // original name is not reported as a duplicate of itself.
        _TagNameHasChanged = _OriginalTagName != tagName || _IsNewTag;
        if (_TagNameHasChanged && _InSightConfig[tagName] != null) {
          _TagNameIsValid = false;
          _View.SetTagNameErrorProvider(string.Format(res.TagNameAlreadyUsed, tagName));
        }
      }

      UpdateDataValid();
    }

    private void UpdateDataValid() {
      _View.OKEnabled = _IsInitialized && _TagNameIsValid;
    }

    public void OnAccessChanged(Int32 accessIndex) {
      if (_OriginalAccessIndex == -1) {
        _OriginalAccessIndex = accessIndex;
      }
      _AccessHasChanged = accessIndex != _OriginalAccessIndex;
      UpdateDataValid();
    }

    public void OnInitialized() {
      _IsInitialized = true;
      UpdateDataValid();

      // For a new tag the view gets the default name. If the view reports it back through
      // OnTagNameChanged, the empty baseline makes that call add a numeric suffix.
      if (_OriginalTagName == string.Empty)
      {
        _View.TagName = res.DefaultNewTagName;
      }

    }

    public void OnDataTypeChanged(Int32 dataTypeIndex) {
      if (_OriginalDataTypeIndex == -1) {
        _OriginalDataTypeIndex = dataTypeIndex;
      }
      _DataTypeHasChanged = dataTypeIndex != _OriginalDataTypeIndex;
      UpdateDataValid();
    }

  }
}
