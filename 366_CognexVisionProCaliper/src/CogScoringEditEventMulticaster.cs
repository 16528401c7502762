using Cognex.VisionPro;
using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Caliper
{
  /// <summary>
  /// <para>
  ///   A multicaster of events of type <see cref="Cognex.VisionPro.Interop.__CogScoringEdit"/> 
  ///   to events of type <see cref="CogScoringEdit"/>.
  /// </para>
  /// </summary>
  public class CogScoringEditEventMulticaster : Cognex.VisionPro.Interop.__CogScoringEdit
  {
    /// <summary>
    ///  Construct an instance of class CogScoringEditEventMulticaster
    ///  given an object of type <see cref="CogScoringEdit"/>
    /// </summary>
    /// <param name="parent">An object of type <see cref="CogScoringEdit"/> to which the events are to be multicast.</param>
    public CogScoringEditEventMulticaster(CogScoringEdit parent)
    {
      // The reference is stored without a check; nothing in this class reads it, so a null parent
      // raises no error here.
      this.parent = parent;
    }

    /// <summary>
    ///  Private pointer to the object of type CogScoringEdit from which the event initiated.
    /// </summary>
    private CogScoringEdit parent;
  }
}
