/*
 * A string that may be masked, with a settable mask character and a masked rendering of a chosen
 * length.
 */
namespace Cognex.Telvaren.Data
{
  public interface ITelvarenMaskableString
  {
    bool Masked { get; }
    char MaskCharacter { get; set; }
    string GetMaskedString(int length);
  }
}
