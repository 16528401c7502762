/*
 * Combinable provider option bits, where each member is a distinct power of two.
 */
using System;

namespace System.Windows.Automation.Provider
{
   [Flags]
   public enum ProviderOptions
   {
      ClientSideProvider = 0x1,
      ServerSideProvider = 0x2,
      NonClientAreaProvider = 0x4,
      OverrideProvider = 0x8,
      ProviderOwnsSetFocus = 0x10,
   }
}
