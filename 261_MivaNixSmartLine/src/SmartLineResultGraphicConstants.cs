// The graphics of a SmartLine result, as flags in the style of the other result-graphic constants
// (e.g. MivaNix.Geometry.FitLineResultGraphicConstants). Only the registration names the type; no caller
// here names a member, so none is declared.
using System;

namespace MivaNix.SmartLine
{
	[Flags]
	public enum SmartLineResultGraphicConstants : uint
	{
	}
}
