/*
 * Pairs a file location with an apply-to-all callback for a screen. Both are fixed in the
 * constructor and exposed through read-only properties, with no validation.
 */
using Cognex.Telvaren.ComponentModel.Implementation;

namespace Cognex.Telvaren.Controls
{
  public class TelvarenFileLocationScreenConfig
  {
    private ApplyToAllCallBack _applyToAllCallBack;
    private TelvarenFileLocation _fileLocation;

    public TelvarenFileLocationScreenConfig(ApplyToAllCallBack applyToAllCallBack, TelvarenFileLocation fileLocation)
    {
      _fileLocation = fileLocation;
      _applyToAllCallBack = applyToAllCallBack;
    }

    public TelvarenFileLocation FileLocation
    {
      get { return _fileLocation; }
    }

    public ApplyToAllCallBack ApplyToAllCallBack
    {
      get { return _applyToAllCallBack; }
    }
  }
}
