/*
 * Lists optional constraints on an ellipse fit as combinable bit flags, where zero means a plain
 * least-squares fit with no constraint added.
 */
using System;
using System.ComponentModel.Design.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Caliper
{
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
		 "What if any constraints should be applied to the ellipse fit.")]
	[Flags]

	public enum CogFindEllipseFitConstraintConstants 
	{
		/// <summary>
		/// Because LeastSquares is zero, HasFlag reports it as present in every value, so test for
		/// it with equality.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
			 "Use least squares fit.")]
		LeastSquares = 0,

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
			 "Use expected orientation constraint.")]
		ExpectedOrientation = 0x00000001,

		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(
			 "Use accurate RMS Error constraint.")]
		AccurateRMSError = 0x00000002,
	}
}
