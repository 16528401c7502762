/*
 * Contract for a named single-image operator with an on/off switch, whose Execute turns an image,
 * region mode and region into an image.
 */
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using MivaNix.Implementation;
using MivaNix.Meta;
using MivaNix.ImageProcessing.Implementation;

namespace MivaNix.ImageProcessing
{
	public interface IIPOneImageOperator : IChangedEvent, Cognex.Rbbt.IObject
	{
		bool Enabled
		{
			get;
			set;
		}

		string OperatorName
		{
			get;
			set;
		}

		IImage Execute(IImage inputImage, RegionModeConstants regionMode, IRegion region);
	}
}
