/*
 * Plain property bags with no logic that hold on/off flags for the file view's shortcut locations,
 * view modes and toolbar buttons. FileViewState also holds the current FileViewType.
 */
namespace Cognex.InSight.Controls.Internal
{
	public class FileViewShortcutState
	{
		public bool Desktop { get; set; }

		public bool MyDocuments { get; set; }

		public bool MyComputer { get; set; }

		public bool MyNetwork { get; set; }

		public bool MyInSights { get; set; }

		public bool JobServer { get; set; }
	}

	public class FileViewState
	{
		public FileViewType View { get; set; }

		public bool Thumbnails { get; set; }

		public bool Tiles { get; set; }

		public bool Icons { get; set; }

		public bool List { get; set; }

		public bool Details { get; set; }
	}

	public class FileViewToolBarState
	{
		public bool Back { get; set; }

		public bool Up { get; set; }

		public bool NewFolder { get; set; }
	}
}
