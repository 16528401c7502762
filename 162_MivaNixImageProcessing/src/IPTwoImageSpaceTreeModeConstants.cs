using System;
using Cognex.Rbbt;
using MivaNix.Implementation;
using MivaNix.ImageProcessing.Implementation;

namespace MivaNix.ImageProcessing
{
	// Summary:
	//     Specifies SpaceTree mode value for tool.
	//
	// See System.Enum
	public enum IPTwoImageSpaceTreeModeConstants
	{
		/// <summary>
		/// Values 0 to 3. CopyA is the default value.
		/// </summary>
		CopyA,
		CopyB,
		CopyAMergeB,
		CopyBMergeA
	}
}
