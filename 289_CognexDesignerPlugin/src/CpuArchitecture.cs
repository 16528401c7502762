/*
 * Lists the CPU architecture choices: any, 32-bit x86, or 64-bit x64.
 */
using System.ComponentModel;

namespace Cognex.Designer.Plugin
{
    public enum CpuArchitecture
    {
        Any,
        x86,
        x64
    }
}
