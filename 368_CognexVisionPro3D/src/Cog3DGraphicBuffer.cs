/*
 * Static wrappers that forward stream-buffer setup and viewer registration to Module1, and hold
 * two shared strings.
 */
using System;

namespace Cognex.VisionPro3D
{
	public static class Cog3DGraphicBuffer
	{
		public static void InitializeStreamBuffer0()
		{
			Module1.qd(false);
		}

		public static void InitializeStreamBuffer1()
		{
			// Differs from variant 0 only by passing true, then one further call.
			Module1.qd(true);
			Module1.tp();
		}

		public static void RegisterStandalone3DViewer()
		{
			Module1.qm();
		}

		public static string vproVerX = "";

		/// <summary>
		/// Resolved once, at class initialization.
		/// </summary>
		public static string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
	}
}
