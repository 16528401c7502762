/*
 * A controller links a selected-characters trainer view with an OcrMaxFont. The constructor
 * queries the font, hands its character results to the view and sets the arrow states for index 0.
 * SelectedCharacterIndex keeps the view's selection and its previous/next arrows in step.
 * TrainSelectedCharacter records a label for the current index, and OnClose sends the recorded
 * labels to the font only when changes are applied.
 */
namespace Cognex.Telvaren.InSight.Controls.OCRMax
{
    using Cognex.InSight.Internal;
    using OcrMaxResults = Cognex.InSight.Internal.OcrMaxFont.OcrMaxResults;

    internal class TelvarenOcrMaxSelectedCharactersTrainerController
    {
        public TelvarenOcrMaxSelectedCharactersTrainerController(ITelvarenOcrMaxSelectedCharactersTrainerView view, OcrMaxFont ocrMaxFont)
        {
            _view = view;
            _ocrMaxFont = ocrMaxFont;

            _ocrMaxFont.QueryResults(true);
            _results = _ocrMaxFont.Results.CharactersResults;
            _view.CharacterResults = _results;
            UpdateArrowStates();
        }

        private void UpdateArrowStates()
        {
            this._view.PreviousCharacterEnabled = this.SelectedCharacterIndex > 0;
            // With no results, both arrows end up disabled, because 0 < -1 is false.
            this._view.NextCharacterEnabled = this.SelectedCharacterIndex < _results.Length - 1;
        }
        
        #region Attributes
        readonly ITelvarenOcrMaxSelectedCharactersTrainerView _view;
        readonly OcrMaxFont _ocrMaxFont;
        readonly OcrMaxResults.CharacterResult[] _results;
        private int _selectedCharacterIndex;
        private readonly TrainCharacterDataCollection _trainCharacterDataCollection = new TrainCharacterDataCollection();
        #endregion

        #region Properties
        public int SelectedCharacterIndex
        {
            get 
            { 
                return _selectedCharacterIndex; 
            }
            set
            {
                // Out-of-range values and the current value are ignored, so the view and the
                // arrows are updated only on a real change.
                if (value < 0 || value > _results.Length-1 || _selectedCharacterIndex == value)
                {
                    return;
                }
                _selectedCharacterIndex = value;
                _view.SelectedCharacterIndex = value;
                UpdateArrowStates();
            }
        }

        public TrainCharacterDataCollection TrainCharacterDataCollection
        {
            get
            {
                return _trainCharacterDataCollection;
            }
        }
        #endregion

        public void TrainSelectedCharacter(char character)
        {
            // The label is stored under the current index, which defaults to 0.
            _trainCharacterDataCollection[this.SelectedCharacterIndex] = character;
        }

        public void OnClose(bool applychanges)
        {
            
            // Without a connected InSight, nothing is trained, even when changes are applied.
            if(_ocrMaxFont.InSight == null) return;

            if (applychanges)
            {
                _ocrMaxFont.TrainIndividualCharacters(_trainCharacterDataCollection.Items);
            }
        }

    }
}
