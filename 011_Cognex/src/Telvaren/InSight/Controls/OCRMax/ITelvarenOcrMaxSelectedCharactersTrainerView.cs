
/*
 * Declares a view that steps through OCRMax character results, holding the selected index and the
 * enable flags for moving to the next or previous character.
 */
namespace Cognex.Telvaren.InSight.Controls.OCRMax
{
    using OcrMaxResults = Cognex.InSight.Internal.OcrMaxFont.OcrMaxResults;
    /// <summary>
    /// View interface
    /// </summary>
    internal interface ITelvarenOcrMaxSelectedCharactersTrainerView
    {
        bool NextCharacterEnabled { get; set; }

        bool PreviousCharacterEnabled { get; set; }

        int SelectedCharacterIndex { get; set; }

        OcrMaxResults.CharacterResult[] CharacterResults { get; set; }
    }
}
