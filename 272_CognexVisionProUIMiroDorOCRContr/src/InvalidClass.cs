/*
 * Lists validity states for a character, with Valid first and so the default value 0.
 */
namespace Cognex.VisionProUI.MiroDor.OCR.Controls
{
    public enum InvalidClass
    {
        Valid,
        MissingCharacterAssignment,
        MissingTrainImage,
        CharacterOutOfBounds
    }
}
