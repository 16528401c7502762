/*
 * Drives a view for stepping through OCRMax character results and assigning training characters to
 * them. The constructor queries the font's results, gives them to the view and sets the arrow
 * states. The selected index then keys entries in a training collection, which goes to the font
 * only when closing with changes applied.
 */
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.Controls.OCRMax
{
	class TelvarenOcrMaxSelectedCharactersTrainerController
	{
		private readonly ITelvarenOcrMaxSelectedCharactersTrainerView _view;
		private readonly OcrMaxFont _ocrMaxFont;
		private readonly OcrMaxFont.OcrMaxResults.CharacterResult[] _results;
        private int _selectedCharacterIndex = 0;

        private readonly TrainCharacterDataCollection _trainCharacterDataCollection =
            new TrainCharacterDataCollection();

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
            _view.PreviousCharacterEnabled = SelectedCharacterIndex > 0;
            // With an empty results array both arrows are disabled, since 0 < -1 is false.
            _view.NextCharacterEnabled = SelectedCharacterIndex < _results.Length - 1;
        }

        public int SelectedCharacterIndex
        {
            get { return _selectedCharacterIndex; }
            set
            {
                // Out-of-range values are ignored, so with 5 results, -1 or 5 leaves the selection
                // unchanged.
                if (value < 0 || value > _results.Length - 1) return;

                if (_selectedCharacterIndex == value) return;

                _selectedCharacterIndex = value;

                _view.SelectedCharacterIndex = value;

                UpdateArrowStates();
            }
        }

        public TrainCharacterDataCollection TrainCharacterDataCollection
        {
            get { return _trainCharacterDataCollection; }
        }

        public void TrainSelectedCharacter(char character)
        {
            // Keyed by the current selection, so the target character must be selected first.
            _trainCharacterDataCollection[SelectedCharacterIndex] = character;
        }

        public void OnClose(bool applychanges)
        {
            // Without an InSight connection nothing is trained, even when applychanges is true.
            if (_ocrMaxFont.InSight == null) return;

            if (applychanges)
            {
                _ocrMaxFont.TrainIndividualCharacters(_trainCharacterDataCollection.Items);
            }
        }
    }
}
