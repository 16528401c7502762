/*
 * Exposes the Windows SetDllDirectory call, changing where native DLLs get loaded from.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace NativeLoader
{
	internal static class KernelInterop
	{
		/// <summary>
		/// On false, Marshal.GetLastWin32Error gives the failure code.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "SetDllDirectory", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool SetDllDirectory(string lpPathName);
	}
}
