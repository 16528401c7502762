/*
 * Pairs an editable comment string with a settable TelvarenColor flag.
 */
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.ComponentModel
{

  public interface ITelvarenComment
  {
    string Comment { get; set; }

    TelvarenColor CommentFlagColor { get; set; }
  }
}
