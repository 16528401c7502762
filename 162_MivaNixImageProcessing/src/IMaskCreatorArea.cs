/*
 * Declares an on/off switch and a settable name for a mask-creator area, on top of IObject.
 */
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using MivaNix.Implementation;
using MivaNix.Meta;
using MivaNix.ImageProcessing.Implementation;

namespace MivaNix.ImageProcessing
{
	public interface IMaskCreatorArea : Cognex.Rbbt.IObject
	{
		bool Enabled
		{
			get;
			set;
		}

		string Name
		{
			get;
			set;
		}
	}
}
