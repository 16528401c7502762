using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using MivaNix.Implementation;
using MivaNix.Meta;
using MivaNix.ImageProcessing.Implementation;

namespace MivaNix.ImageProcessing
{
	// Summary:
	//     Specifies the image to mask when evaluating pels that overlap the mask.
	//
	// See System.Enum
	public enum IPIntermediateImageMaskSelectConstants
	{
		/// <summary>
		/// UseInputImageMask is 0 and is the default value.
		/// </summary>
		UseInputImageMask,
		UseIntermediateImageMask
	}
}
