/*
 * Plain data holders for one acquisition result: EmbeddedRawData bundles a raw bitmap, its
 * ProfileModel, the detected peaks, an effective ROI range, a binning flag and a vertical offset,
 * and collects AcqError entries that are added after construction.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;

namespace Cognex.Tuna.Common
{
	public class AcqError
	{
		public string Message { get; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AcqError(string message)
		{
			Message = message;
		}
	}
	public class PeakInfo
	{
		public int Col;

		/// <summary>
		/// Row is a float while Col is an int, so only the row can carry a fractional value.
		/// </summary>
		public float Row;

		public int Intensity;

		public bool Saturated;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PeakInfo(int col, float row, int intensity, bool sat)
		{
			Col = col;
			Row = row;
			Intensity = intensity;
			Saturated = sat;
		}
	}
	public class EmbeddedRawData
	{
		public BitmapSource Raw { get; private set; }

		public ProfileModel Profile { get; private set; }

		public List<PeakInfo> Peak { get; private set; }

		public int OffsetY { get; private set; }

		public (int min, int max) EffectiveRoi { get; private set; }

		public bool BinningEnabled { get; private set; }

		/// <summary>
		/// Getter-only and created in the constructor, so the list object stays the same for the
		/// instance's lifetime while callers add errors to it.
		/// </summary>
		public List<AcqError> AcqErrors { get; }

		/// <summary>
		/// offsetY defaults to 0 when omitted; every other argument is stored exactly as passed,
		/// with no null checks.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EmbeddedRawData(BitmapSource raw, ProfileModel profile, List<PeakInfo> peak, (int min, int max) effectiveRoi, bool binningEnabled, int offsetY = 0)
		{
			AcqErrors = new List<AcqError>();
			Raw = raw;
			Profile = profile;
			Peak = peak;
			OffsetY = offsetY;
			EffectiveRoi = effectiveRoi;
			BinningEnabled = binningEnabled;
		}
	}
}
