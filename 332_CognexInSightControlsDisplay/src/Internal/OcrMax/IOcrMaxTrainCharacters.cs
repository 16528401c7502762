/*
 * Exposes a single command that trains whichever characters are currently selected.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    public interface IOcrMaxTrainCharacters
    {
        void TrainSelectedCharacters();
    }
}
