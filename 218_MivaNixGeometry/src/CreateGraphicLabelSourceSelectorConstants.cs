/*
 * Plain enum, not flags, numbered 0 to 5 in declaration order; three members carry a
 * MetaDisplayName attribute giving the text shown for them.
 */
using MivaNix.Meta;

namespace MivaNix.Geometry
{
	public enum CreateGraphicLabelSourceSelectorConstants
	{
		[MetaDisplayName("Text")]
		InputGraphicLabelText,
		[MetaDisplayName("False/True")]
		InputBoolean,
		InputDouble,
		InputInteger,
		InputToolResultConstant,
		[MetaDisplayName("Selected Tool / Constant")]
		Formatted,
	} // end enum CreateGraphicLabelSourceSelectorConstants
}
