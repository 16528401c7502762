/*
 * Holds unmanaged COM factory and IID pointers; Dispose suppresses finalization, then runs
 * finalizer cleanup directly.
 */
using System;

namespace Cognex.VisionPro.Implementation.Internal
{
	[CogDocNone()]
	internal partial class ccComFactory
	{
		private unsafe IClassFactory* _ClassFactory;

		private unsafe _GUID* _ComIID;

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Finalize();
		}
	}
}
