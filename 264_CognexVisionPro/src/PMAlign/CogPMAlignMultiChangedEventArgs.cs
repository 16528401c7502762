/*
 * Carries a 64-bit set of state flags as the payload of a change notification. The constructor
 * stores the value unchanged, and nothing else ever alters it.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

#pragma warning disable 1591

namespace Cognex.VisionPro.PMAlign
{
	/// <summary>
	/// Internal Cognex use only.
	/// </summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Internal Cognex use only.")]
	public class CogPMAlignMultiChangedEventArgs : System.EventArgs
	{
		/// <summary>
		/// Only the constructor sets this, so every handler reads exactly the value the raiser
		/// passed in.
		/// </summary>
		private long mStateFlags;

		/// <exclude/>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Internal Cognex use only.")]

		public CogPMAlignMultiChangedEventArgs(long stateFlags)
		{
			mStateFlags = stateFlags;
		}
		/// <exclude/>
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Internal Cognex use only.")]

		public long StateFlags
		{
			get
			{
				return mStateFlags;
			}
		}
	}
}
#pragma warning restore 1591
