/*
 * Holds one static native pointer shared by every instance; the shown constructor does nothing and
 * sets no state.
 */
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro;

namespace Cognex.VisionPro
{
	[CogDocSummary("Class that provides API to control vision tool multithreading behavior")]
	public partial class PellaRioToolMultiThreading
	{
		static unsafe private global::IPellaRioToolMultiThreading* pCom;

		public PellaRioToolMultiThreading()
		{
		}
	}
}
