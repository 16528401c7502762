/*
 * Wraps a COM model-feature object that reports its effective weight and polarity.
 * ComSourceInterfaces makes it a source of ICogChangeEvent events, which .NET code subscribes to
 * through ICogChangeEvent_Event.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[Guid("184A11BE-7DDD-4BBC-B1AF-6696668F749B")]
	[ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[SuppressUnmanagedCodeSecurity]
	public class CogModelFeatureClass : ICogModelFeature, CogModelFeature, ICogChangeEvent_Event, ICogChangeEventConfiguration
	{
		[DispId(17043463)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double GetEffectiveWeight();
		[DispId(17043464)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern CogShapeModelPolarityConstants GetEffectivePolarity();
		/// <summary>
		/// This call stops delivery of change events, and ResumeAndFireEvent below is the call that
		/// ends that state.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();
	}
}
