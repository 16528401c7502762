using Cognex.InSight.Cell;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
  /// <summary>
  /// A format buffer element that remembers the signal name
  /// of the cell it refers to.
  /// </summary>
  /// 
  public class FormatOutputBufferSignal
  {
    /// <summary>
    /// Creates from an FormatBufferElement description object.
    /// </summary>
    /// <param name="element"></param>
    /// <param name="insight">for symbolic tag table reference</param>
    public FormatOutputBufferSignal( SolmetorInSight insight, FormatBufferElement element )
    {
      mElement = element;
      // The element is stored as given; the signal name stays null when its argument is not a cell
      // location or that cell has no tag.
      var location = SolmetorCellLocation.TryParse( mElement.ArgumentString );
      if ( location.IsValid )
      {
        var tag = insight.GetInternalIsp().EvMessageHandler.TagMapCollection[location];
        if ( tag != null )
          mSignalName = tag.Name;
      }
    } // END ctor
    /// <summary>
    /// Converts back to the handled operational element.
    /// </summary>
    /// <param name="insight">for symbolic tag table reference</param>
    /// <returns></returns>
    public FormatBufferElement GetFormatBufferElement( SolmetorInSight insight )
    {
      if ( !string.IsNullOrEmpty( mSignalName ) )
      {
        var tag = insight.GetInternalIsp().EvMessageHandler.TagMapCollection[mSignalName];
        if ( tag != null )
          mElement.ArgumentString = tag.Location.ToString( true, true );
      }
      return mElement;
    } // END GetFormatBufferElement

    private readonly FormatBufferElement mElement;
    private readonly string mSignalName;
  } // END FormatOutputBufferSignal

}
