using System;

namespace Cognex.Telvaren.Implementation
{
	/// <summary>
	/// Lists the system manager types to load quickly.
	/// </summary>
	internal abstract class TelvarenQuickLoadSystemManager
	{
		internal static Type[] Types
		{
			get
			{
				// A new array is built on every access.
				return new Type[] { typeof(Cognex.Telvaren.InSight.TelvarenInSightSystemManager) };
			}
		}
	}
}
