/*
 * Enum of CPU architecture targets: Any, x86 and x64.
 */
namespace Cognex.Designer.Plugin;

public enum CpuArchitecture
{
	Any,
	x86,
	x64
}
