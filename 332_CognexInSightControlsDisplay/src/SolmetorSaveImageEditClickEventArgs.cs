/*
 * Event data carrying one image buffer, fixed at construction and exposed read-only through
 * ImageBuf.
 */
using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display
{
	internal class SolmetorSaveImageEditClickEventArgs : EventArgs
	{
		public SolmetorSaveImageEditClickEventArgs(ISolmetorImageBuffer imageBuf)
		{
			// Stored as given; null is not rejected.
			mImageBuf = imageBuf;
		}

		public ISolmetorImageBuffer ImageBuf
		{
			get
			{
				return mImageBuf;
			}
		}

		#region Locals

		readonly private ISolmetorImageBuffer mImageBuf;

		#endregion
	}
}
