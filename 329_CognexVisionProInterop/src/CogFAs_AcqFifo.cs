using Cognex.VisionPro.Interop;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// Defines the acquisition FIFO's sampling group value, 2, as its only member.
	/// </summary>
	public enum CogFAs_AcqFifo
	{
		cogFA_AcqFifo_Sampling = 2
	}
}
