/*
 * Holds the state the filmstrip's partial class shares: base button sizes, layout offsets written
 * by LayoutControl, the attached results queue with its cached status, bitmaps shared by all
 * buttons, and the flags for the frozen animation and for saving.
 */
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Controls {
	public partial class TelvarenFilmstrip {
		#region Constants

		/// <summary>
		/// LayoutControl multiplies this by ThumbnailScale, and the Freeze button is twice this
		/// width.
		/// </summary>
		private const int _buttonWidth = 50;
		private const int _buttonHeight = 50;

		#endregion Constants

		#region Member Variables

		private bool _hideButtons;
		private bool _saveButtonVisible = true;
		private bool _saveButtonEnabled = true;
		private int _thumbnailHeader; // x position where the thumbnails start
		private int _thumbnailTrailer; // width of the space after the thumbnails
		private ITelvarenImage[] _thumbnailImages;
		private ITelvarenResultsQueueService _rq = null;
		/// <summary>
		/// Set by UpdateRqStatus from GetStatus; null while no queue is attached.
		/// </summary>
		private ITelvarenTaskResult[] _rqStatus = null;
		private bool _supportsEdit = false;
		/// <summary>
		/// Static, so all instances share it; the first constructor call loads it from embedded
		/// resources.
		/// </summary>
		private static Bitmap[] __buttonBmps = null;

		#endregion Member variables

		/// <summary>
		/// Rectangle covering a filmstrip when it is drawn
		/// </summary>
		private TelvarenRectangleF _filmstripTelvarenRectangle;

		private const int PreviousIndex = 0;
		private const int NextIndex = 1;
		private const int ClearIndex = 2;
		private const int SaveIndex = 3;
		private int _frozenAnimationCounter;
		private bool _frozenAnimationPhase;
		private MouseButtons _lastMouseButton;
		private Point _lastMouseDownLocation;
		private bool _saveInProgress;
		private int _cameraIndex;
	}
}
