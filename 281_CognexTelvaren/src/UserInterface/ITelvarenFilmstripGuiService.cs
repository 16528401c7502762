using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.UserInterface
{
	/// <summary>
	/// Allows other subsystems to mange the filmstrip view on the status bar.
	/// </summary>
	public interface ITelvarenFilmstripGuiService
	{
		/// <summary>
		/// Indicates whether the filmstrip is "frozen".
		/// </summary>
		bool IsFrozen { get ; }

		// hide all buttons.
		bool HideButtons { get; set; }

		// show the empty filmstrip
		bool ShowEmptyFilmstrip { get; set; }

		// show thumbnail images
		bool ShowThumbnailImages { get; set; }
		
		// set the camera index
		int CameraIndex { get; set; }

		// status level style
		TelvarenStatusLevelStyle StatusLevelStyle { get; set; }

		// hide save images
		bool SaveImagesVisible { get; set; }

		// enable save images
		bool SaveImagesEnabled { get; set; }

		// execute the show selected results action
		void DoShowSelectedResultsAction(int resultsIndex);

		// execute the show previous results action
		void DoShowPreviousResultsAction();

		// execute the show next results action
		void DoShowNextResultsAction();

		// execute the toggle freeze action
		void DoToggleFreezeAction();

		// execute the clear filmstrip action
		void DoClearFilmstripAction();

		// executre the save images action
		void DoSaveAction();

	}
}
