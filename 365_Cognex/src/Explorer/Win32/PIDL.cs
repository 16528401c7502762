using System;
using System.Runtime.InteropServices;

namespace Cognex.Explorer.Win32
{
	/// <summary>
	/// Helpers for working with shell item identifier lists (PIDLs).
	/// </summary>
	public abstract class PIDL
	{
		/// <summary>
		/// Get the length of the PIDL packet
		/// </summary>
		public static int GetSize (IntPtr pidl)
		{
			int nRet = 0;
			unsafe
			{
				if (pidl != IntPtr.Zero)
				{
					byte *pData = (byte *)pidl.ToPointer();
					/* we already counted the terminating zero, so we can take sizeof(unsigned short) instead of sizeof (ITEMIDLIST) */
					nRet += 2;
					ushort uiLen;
					while ((uiLen = *(ushort*)pData) > 0)
					{
						nRet += uiLen;
						pData += uiLen;
					}
				}
			}
			return nRet;
		}
		/// <summary>
		/// Get a copy of the PIDL packet
		/// </summary>
		public static IntPtr GetCopy (IntPtr pidl)
		{
			IntPtr ret = IntPtr.Zero;
			unsafe
			{
				if (pidl != IntPtr.Zero)
				{
					int n = GetSize (pidl);
					ret = Marshal.AllocCoTaskMem (n);
					byte *pSrc = (byte *)pidl.ToPointer();
					byte *pDst = (byte *)ret.ToPointer();
					for (int i = 0; i < n; i++)
					{
						*pDst++ = *pSrc++;
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// Get the parent ID
		/// </summary>
		public static IntPtr GetParent (IntPtr pidl)
		{
			IntPtr ret = IntPtr.Zero;
			IntPtr parentPidl = GetCopy(pidl);
			if (parentPidl != IntPtr.Zero)
			{
				unsafe
				{
					byte *pData = (byte *)parentPidl.ToPointer();
					byte *chomp = pData;
					ushort uiLen;
					while ((uiLen = *(ushort*)pData) > 0)
					{
						chomp = pData;
						pData += uiLen;
					}
					// chop the end
					*(short*)chomp = 0;
				}
				ret = parentPidl;
			}
			return ret;
		}
		/// <summary>
		/// Return the ancestor specified by an index (starting with the base zero)
		/// </summary>
		public static IntPtr GetAncestor (IntPtr pidl, int index)
		{
			IntPtr ret = IntPtr.Zero;
			IntPtr copyPidl = GetCopy(pidl);
			if (copyPidl != IntPtr.Zero)
			{
				unsafe
				{
					byte *pData = (byte *)copyPidl.ToPointer();
					ushort uiLen;
					while ((uiLen = *(ushort*)pData) > 0)
					{
						pData += uiLen;
						if (--index < 0)
						{
							// chop the end
							*(short*)pData = 0;
							ret = copyPidl;
							break;
						}
					}
				}
				if (ret == IntPtr.Zero)
				{
					Free (copyPidl);
				}
			}
			return ret;
		}
		/// <summary>
		/// Free an ItemIDList structure
		/// </summary>
		public static void Free (IntPtr pidl)
		{
			if (pidl != IntPtr.Zero)
			{
				Marshal.FreeCoTaskMem (pidl);
			}
		}
	}
}
