using System.Security.Permissions;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro3D
{
// Begin non-ccg includes section.
// End non-ccg includes section.
/// <summary>
/// Encapsulates the zone and the angles to search.
/// </summary>
/// <remarks>
/// <para><see langword="this" /> <see cref="Cognex.VisionPro3D.Cog3DPatMaxZoneAngle" /> will be disposed when
/// the <see cref="Cognex.VisionPro3D.Cog3DPatMaxRunParams" /> that it was extracted from is disposed.
/// Do not dispose it directly.</para>
/// </remarks>
public class Cog3DPatMaxZoneAngle : CogChangedEventBase
{

	/// <summary>
	/// <see cref="Cognex.VisionPro3D.Cog3DPatMaxZoneAngle" /> changed event flag.
	/// </summary>
	private new const long Sf0 = 1L;

	/// <summary>
	/// Lower parameter changed event flag.
	/// </summary>
	/// <seealso cref="CogChangedEventBase.PerItemChanged" />
	public const long SfLow = Sf0 << 2;

	/// <summary>
	/// Upper parameter changed event flag.
	/// </summary>
	/// <seealso cref="CogChangedEventBase.PerItemChanged" />
	public const long SfHigh = Sf0 << 3;

	/// <summary>
	/// Overlap parameter changed event flag.
	/// </summary>
	/// <seealso cref="CogChangedEventBase.PerItemChanged" />
	public const long SfOverlap = Sf0 << 4;

	/// <summary>
	/// Next change flag offset.
	/// </summary>
	protected new const long SfNextSf = Sf0 << 5;

	/// <summary>
	/// The zone refers back to its run parameters and is disposed together with them, so it must
	/// not outlive that object.
	/// </summary>
	private Cog3DPatMaxRunParams mRunParams;
	/// <summary>
	/// Selects which of the three angle slots this zone reads and writes within the owning run
	/// parameters.
	/// </summary>
	private int mAngleIndex;

	/// <summary>
	/// Initializes a new <see langword="this" /> <see cref="Cognex.VisionPro3D.Cog3DPatMaxZoneAngle" />.
	/// </summary>
	/// <remarks>This constructor is used internally by <see langword="this"/> code generator and should not be used by client code.</remarks>
	internal Cog3DPatMaxZoneAngle(Cog3DPatMaxRunParams runParams, int angleIndex)
	{
		// The link to the owning parameters is kept so that edits to the zone go to the same
		// native run parameters.
		mRunParams = runParams;
		mAngleIndex = angleIndex;
	}
}
}
