/*
 * Holds a public key string and static license queries; IsInternalApplication decides whether the
 * running program is signed with the same public key as this assembly.
 */
using System.Runtime.InteropServices;
using System.Security.Permissions;

using System.Reflection.Emit;
using System.ComponentModel;

namespace Cognex.InSight.Internal
{
	[GuidAttribute("5B80E76B-F138-4167-AEF7-6A21D1ED0874")]
	public sealed class SolmetorLicense
	{
		public const string Key = "002400000480000094000000060200000024000052534131000400000100010089DC2488C4F7333AD02E9397BC1AC4A94B1064412D20A188F1DB08767C26B70F5AB7568B853EB15F1A226F2C3B73FF3AA1EF4F4990A8C396B8B7C61A655392F79DA4C7BC82B9CA14D713691896B851138910E764091F6DBB239DFF09D3989B0CF5F47E9C1729FEAC5BAF442C05063E26ED593437EE69AE197E1FECA9360456DA";

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisibleAttribute(false)]
		internal static void CheckLicense()
		{
			if (!IsLicensed())
			{
				throw new SolmetorNotLicensedException("The In-Sight SDK is not licensed.");
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisibleAttribute(false)]
		internal static bool IsLicensePresent()
		{
			return true;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisibleAttribute(false)]
		internal static bool IsLicensed()
		{
			return true;
		}

		/// <summary>
		/// Compares the entry assembly's public key with this assembly's, byte by byte. Returns
		/// false when there is no entry assembly, as when called from unmanaged code, when its key
		/// is null, or when the lengths or any byte differ.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ComVisibleAttribute(false)]
		internal static bool IsInternalApplication()
		{
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
			if (assembly == null)
			{
				return false;
			}

			byte[] assemblyPublicKey = assembly.GetName().GetPublicKey();
			if (assemblyPublicKey == null)
			{
				return false;
			}

			byte[] selfPublicKey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKey();
			if (assemblyPublicKey.Length != selfPublicKey.Length)
			{
				return false;
			}
			for (int i = 0; i < assemblyPublicKey.Length; i++)
			{
				if (assemblyPublicKey[i] != selfPublicKey[i])
				{
					return false;
				}
			}

			return true;
		}
	}
}
