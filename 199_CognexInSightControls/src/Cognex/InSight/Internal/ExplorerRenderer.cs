/*
 * Picks a toolbar renderer style from the OS version. The static constructor runs once and records
 * whether the system is Windows NT with major version 6. GenerateRenderer then builds the
 * 2007-style renderer in that case and the 2003-style one otherwise. Both private renderers draw
 * item images unchanged, whatever the item state.
 */
using System;
using TD.SandBar;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Internal
{
	public static class ExplorerRenderer
	{
		#region Public Members

		static ExplorerRenderer()
		{
			OperatingSystem osVersion = System.Environment.OSVersion;
			// Only major version 6 matches, e.g. 6.1 selects the 2007 style while 5.1 or 10.0 fall
			// back to 2003.
			isVista = osVersion.Platform == PlatformID.Win32NT &&
				osVersion.Version.Major == 6;
		}


		/// <summary>
		/// Builds a fresh renderer on each call.
		/// </summary>
		public static IToolBarRenderer GenerateRenderer()
		{
			OfficeRendererBase renderer = null;
			if (isVista)
			{
				renderer = new Custom2007Renderer();
			}
			else
			{
				renderer = new Custom2003Renderer();
			}

			return renderer;
		}

		#endregion

		#region Private Fields

		private static bool isVista;

		#endregion
		#region Private Classes

		private class Custom2007Renderer: Office2007Renderer
		{
			public override void DrawImageCore(Image image, Graphics graphics,
				DrawItemState state, Rectangle bounds)
			{
				// The image is stretched to fill bounds and the state argument is ignored, so
				// every state draws the same picture.
				graphics.DrawImage(image, bounds);
			}

			public override void DrawImageCore(ImageList imageList, int imageIndex,
				Graphics graphics, DrawItemState state, Rectangle bounds)
			{
				// Draws the list image at its own size at the top-left corner of bounds.
				imageList.Draw(graphics, bounds.X, bounds.Y, imageIndex);
			}
		}

		private class Custom2003Renderer: Office2003Renderer
		{
			public override void DrawImageCore(Image image, Graphics graphics,
				DrawItemState state, Rectangle bounds)
			{
				graphics.DrawImage(image, bounds);
			}

			public override void DrawImageCore(ImageList imageList, int imageIndex,
				Graphics graphics, DrawItemState state, Rectangle bounds)
			{
				imageList.Draw(graphics, bounds.X, bounds.Y, imageIndex);
			}
		}
		#endregion
	}
}
