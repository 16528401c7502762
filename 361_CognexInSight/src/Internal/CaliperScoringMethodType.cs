using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Scoring method used by caliper edge location heuristics.
	/// </summary>
	[Guid("52515C77-B6EF-4EEE-B76D-481B9826473E")]
	public enum CaliperScoringMethodType
	{
		/// <summary>
		/// Scoring method has not be been defined.
		/// </summary>
		None,
		/// <summary>
		/// Used for scoring points based on how different the edge pair width is from the default,
		/// where maximum score occurs at same width (maximize gauge) as the default.
		/// </summary>
		EdgePairSizeDifference,
		/// <summary>
		/// Similar to EdgePairSizeDifference, but not studied as frequently so seen less.
		/// </summary>
		EdgePairSize,
		/// <summary>
		/// Used for scoring points based on how close they are to the center of the caliper.
		/// Maximum scores occur at the center of the caliper seek. 
		/// As point locations take on positions away from the center, scores are reduced.
		/// </summary>
		PositionNormalized,
		/// <summary>
		/// Similar to PositionNormalized, but not studied as frequently so seen less.
		/// </summary>
		Position,
		/// <summary>
		/// Used for scoring points based on whether or not the position along the straddle target is close to the center of it.
		/// Maximum scores occur at the center of the straddle target. 
		/// As point locations take on positions away from the center of the straddle target, scores are reduced.
		/// </summary>
		Straddle,
		/// <summary>
		/// Used for scoring points based on how much the data representing the edge is like
		/// the requested contrast.
		/// </summary>
		Contrast,
		/// <summary>
		/// Used for scoring points based on how close they are to the center of the region caliper is inspecting.
		/// Maximum scores occur at the center of the full region where.
		/// As point locations move along the edge direction away from the center, scores are reduced.
		/// </summary>
		FullRegionPositionNormalized,
		/// <summary>
		/// Similar to FullRegionPositionNormalized, but not studied as frequently so some implementations
		/// are not supported.
		/// </summary>
		FullRegionPosition,
		/// <summary>
		/// Similar to EdgePairSizeDifference, but not studied as frequently so some implementations
		/// are not supported.  Also the "asymmetric" inference is not yet specified.  It is reserved.
		/// </summary>
		EdgePairSizeDifferenceAsymmetric,
	}
}
