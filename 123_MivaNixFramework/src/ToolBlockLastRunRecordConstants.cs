/*
 * Unsigned bit flags, each a separate power of two, that combine with bitwise OR; None is zero.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Framework
{
  [System.FlagsAttribute]
  public enum ToolBlockLastRunRecordConstants
    : uint
  {
    None = 0,
    CompositeSubToolRecords = 1,
    CompositeSubToolSharedGraphics = 2,
    CompositeInputImageRecords = 4,
    /// <summary>
    /// Equals 0xFFFFFFFF, so all 32 bits are set.
    /// </summary>
    All = 4294967295
  }
}
