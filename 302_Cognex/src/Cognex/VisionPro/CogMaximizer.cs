#pragma warning disable 1591
namespace Cognex.VisionPro
{
#region CogMaximizer
/// <summary>
/// Class that provides a hill-climbing maximization algorithm.
/// </summary>
/// <remarks>
/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogMaximizer"]/CONTENT' />
/// </remarks>
public unsafe partial class CogMaximizer : Cognex.VisionPro.Implementation.CogObjectBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable
{
	/// <exclude
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
	/// <summary>
	/// The native pointer cannot cross processes, so it is never serialized.
	/// </summary>
	[System.NonSerializedAttribute]
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected global::ICogMaximizer_Disp* __com;
	/// <exclude
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected bool __disposed;
	/// <exclude
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	internal virtual global::ICogMaximizer_Disp* _com()
	{
		// The disposed check runs before lazy creation, so a disposed maximizer throws instead of
		// creating a new native object.
		if (__disposed)
			throw new System.ObjectDisposedException("CogMaximizer");
		if (__com == null)
		{
			// The first access creates the native object, and __com must hold it afterwards for
			// the return below.
			attachCom((global::ICogMaximizer_Disp*)__factory.CreateInstance());
		}
		return __com;
	}
		/// <exclude
		[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;
		/// <summary>
		/// Constructs a new instance of this class.
		/// </summary>
	public CogMaximizer()
	{
	}
		/// <summary>
		/// Constructs a new instance of this class using com pointer.
		/// </summary>
	public CogMaximizer(System.IntPtr impl)
	{
		SetImpl(impl);
	}
	/// <exclude
	System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
	{
		System.IntPtr ret = new System.IntPtr(_com());
		return ret;
	}
		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
		/// </summary>
	private void privateDispose()
	{
		internalDispose();
	}
	/// <summary>
	/// Each handler must set Fitness for the supplied Position. Execute ends early unless Continue
	/// is set to true.
	/// </summary>
	private CogMaximizerEvaulateEventHandler EvaluateListeners;
		/// <summary>
		/// Occurs when the Execute method of CogMaximizer is run.   Each time it is fired, the handler for this event must compute a Fitness value that corresponds to the supplied Position value.
		///              The Execute method continues to fire this event until it has determined which input Position value produces the highest output Fitness value 
		///                (or until the event handler terminates the Execute method prematurely, by failing to set the Continue parameter to true.
		/// </summary>
	public event CogMaximizerEvaulateEventHandler Evaluate
	{
		// Subscribe and unsubscribe lock on this, so concurrent changes to the handler chain are
		// not lost.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		add
		{
			EvaluateListeners = (CogMaximizerEvaulateEventHandler)System.Delegate.Combine(EvaluateListeners, value);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		remove
		{
			EvaluateListeners = (CogMaximizerEvaulateEventHandler)System.Delegate.Remove(EvaluateListeners, value);
		}
	}
	[System.Runtime.CompilerServices.SpecialName]
	protected void raise_Evaluate(object value0, CogMaximizerEvaluateEventArgs value1)
	{
		// The local copy guards against a concurrent unsubscribe. With several handlers, all of
		// them receive the same args object, so the last write to Fitness or Continue wins.
		CogMaximizerEvaulateEventHandler handler = EvaluateListeners;
		if (handler != null)
		{
			handler(value0, value1);
		}
	}
	/// <param name="A_0"></param>
	/// <exclude></exclude>
	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
	protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
	{
		// Both branches release the native object through internalDispose.
		if (A_0)
		{
			privateDispose();
			return;
		}
		internalDispose();
	}
	/// <exclude>
	public override sealed void Dispose()
	{
		Dispose(true);
		// This prevents the finalizer from releasing the native object again.
		System.GC.SuppressFinalize(this);
	}
	/// <summary>Interface to object that creates instances of CogMaximizer</summary>
	[Cognex.VisionPro.Implementation.Internal.CogDocNone]
	protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
	{
		/// <exclude></exclude>
		public virtual System.IntPtr CreateInstance(System.IntPtr impl)
		{
			// The caller receives a GCHandle that keeps the wrapper alive, and the caller must
			// free it.
			return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogMaximizer(impl));
		}
	}
}
#endregion CogMaximizer
}
#pragma warning restore 1591
