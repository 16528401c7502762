using System;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
  /// <summary>
  /// Class EasyBuilderCalibrationMgr is the host-side EasyBuilder calibration snippet manager.
  /// </summary>
  public abstract class EasyBuilderCalibrationMgr : EasyBuilderSnippetMgr
  {
    /// <summary>
    /// Display name of this calibration snippet
    /// </summary>
    public abstract String DisplayName { get; }

    /// <summary>
    /// Returns the snippet of this calibration
    /// </summary>
    /// <returns>the snippet</returns>
    public abstract String GetSnippet();

    /// <summary>
    /// Constructor for EasyBuilderCalibrationMgr
    /// </summary>
    public EasyBuilderCalibrationMgr()
      : base()
    {
    }

    /// <summary>
    /// Returns true for all supported.
    /// </summary>
    public override Boolean IsSupported
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Override to change the sort order of the editing widgets.
    /// Display widget lists are sorted in ascending order; the
    /// larger the number, the lower the item will appear on any
    /// given list. The default value is 10000.
    /// </summary>
    public virtual Int32 SortId
    {
      // Lists sort ascending, so a subclass returning less than 10000 appears above entries that
      // keep the default.
      get
      {
        return 10000;
      }
    }

    /// <summary>
    /// Returns true when the calibration type is supported.
    /// </summary>
    /// <param name="guid">The id of the calibration type</param>
    /// <returns></returns>
    public virtual bool IsSupportedCalibration( Guid guid )
    {
      return IsSupportedGuid(guid);
    }

    /// <summary>
    /// Create an editing widget for the specified occurrence of the snippet.
    /// </summary>
    /// <param name="cellRange">the cell range of the calibration snippet</param>
    /// <param name="guid">The id of the calibration type</param>
    /// <returns></returns>
    public virtual EasyBuilderCalibration CreateCalibration( SolmetorCellRange cellRange, Guid guid )
    {
      // The base returns null, so a subclass that supports a calibration type must override this
      // to give an editor.
      return null;
    }


    /// <summary>
    /// Return this object for its Name value. This allows the standard
    /// ListView control to display the entry.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // DisplayName is abstract, so every subclass supplies the text shown in the list.
      return this.DisplayName;
    }
  }
}
