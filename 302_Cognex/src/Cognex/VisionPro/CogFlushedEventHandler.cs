using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Same signature as System.EventHandler. The e argument carries no data, so a handler learns
	/// nothing beyond which sender raised Flushed.
	/// </summary>
	[CogDocSummary("Represents the method that will handle the Flushed event of an ICogAcqFifo.  The method must have the same parameters as this delegate.")]
	[CogDocParam("sender", "The source of the event.")]
	[CogDocParam("e", "An instance of System.EventArgs (containing no data).")]

	/// <summary>
	/// Represents the method that will handle the Flushed event of an ICogAcqFifo.  The method must have the same parameters as this delegate.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">An instance of System.EventArgs (containing no data).</param>
	public delegate void CogFlushedEventHandler(object sender, EventArgs e);

}
