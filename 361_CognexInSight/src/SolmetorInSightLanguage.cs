using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	/// <summary>
	/// Specifies the language setting of the sensor.
	/// </summary>
	[Serializable, Guid("96D9C754-86EA-420A-9A89-2D65BE112241")]
	public enum SolmetorInSightLanguage
	{
		/// <summary>
		/// English.
		/// </summary>
		English = 0,
		/// <summary>
		/// French.
		/// </summary>
		French = 1,
		/// <summary>
		/// Japanese.
		/// </summary>
		Japanese = 2,
		/// <summary>
		/// German.
		/// </summary>
		German = 3,
		/// <summary>
		/// Spanish.
		/// </summary>
		Spanish = 4,
		/// <summary>
		/// Italian.
		/// </summary>
		Italian = 5,
		/// <summary>
		/// Japanese with Shift-JIS encoding.
		/// </summary>
		JapaneseSJIS2 = 6,
		/// <summary>
		/// Simplified Chinese.
		/// </summary>
		SimplifiedChinese = 7,
		/// <summary>
		/// Traditional Chinese.
		/// </summary>
		TraditionalChinese = 8,
		/// <summary>
		/// Korean.
		/// </summary>
		Korean = 9,
	}
}
