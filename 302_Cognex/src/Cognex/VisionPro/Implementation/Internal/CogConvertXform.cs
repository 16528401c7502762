using Cognex.VisionPro.Exceptions;
using System.Diagnostics.CodeAnalysis;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// This static class includes methods to convert ICogTransform2D to CogTransform2DLinear.
	/// </summary>
	[CogDocSummaryAttribute("This static class includes methods to convert ICogTransform2D to CogTransform2DLinear.")]

	public static class CogConvertXform
	{
		/// <summary>
		/// This static method converts ICogTransform2D to CogTransform2DLinear.
		/// </summary>
		///	<param name="vpXform">A ICogTransform2D object.</param>
		/// <returns>A CogTransform2DLinear object.</returns>
		///
		[CogDocReturnsAttribute("A CogTransform2DLinear object.")]
		[CogDocSummaryAttribute("This static method converts ICogTransform2D to CogTransform2DLinear.")]
		[CogDocParamAttribute("vpXform","A ICogTransform2D object.")]
		public static CogTransform2DLinear MakeCogTransform2DLinear(ICogTransform2D vpXform)
		{
			// A value that is already a CogTransform2DLinear is returned as is, not copied, so the
			// caller shares the same instance.
			CogTransform2DLinear newLinear = vpXform as CogTransform2DLinear;
			if(newLinear == null)
			{
				// A null argument fails here with a NullReferenceException, since the cast above
				// yields null too.
				if(vpXform.Linear)
				{
					// For a linear transform the linear form is the same at every point, so the
					// origin is used.
					newLinear = vpXform.LinearTransform(0.0, 0.0);
				}
				else
				{
					// Non-linear transforms cannot be reduced to one linear transform and are
					// rejected.
					throw new CogTransformNotLinearException();
				}
			}
			return newLinear;
		}
	}
}
