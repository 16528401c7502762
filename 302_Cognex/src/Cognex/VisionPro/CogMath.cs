using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// 	<para>Global class that provides miscellaneous math functions.</para>
	/// </summary>
	[CogDocSummary("Global class that provides miscellaneous math functions.")]
	public class CogMath
	{
		#region COM interface
		/// <summary>
		/// Pointer to the unmanaged math interface, shared by all instances; instances carry no
		/// state of their own.
		/// </summary>
		private static unsafe ICogMath *pCom;
		#endregion
		#region Constructors and Destructors
		/* CogMath */ public CogMath()
		{
		}
		#endregion
	}
}
