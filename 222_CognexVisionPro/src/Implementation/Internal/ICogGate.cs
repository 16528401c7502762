using System;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// A Gate acts as a middle-man between a data store and a set of proxies/controls.
	/// </summary>
	public interface ICogGate : Cognex.VisionPro.ICogChangedEvent, IDisposable 
	{
		/// <summary>
		/// The object being gated.
		/// </summary>
		object Subject { get; set; }

		/// <summary>
		/// The Value Holder on subject that triggers notification of gated value change
		/// </summary>
		ICogGateValueProxy ValueProxy { get;}
	}

	/// <summary>
	/// Interface for implementing value storage proxies
	/// </summary>
	public interface ICogGateValueProxy 
	{
		/// <summary>
		/// Value held by the proxy; the gate reports a change of the gated value through this
		/// holder.
		/// </summary>
		Object Value { get; set; }

		/// <summary>
		/// True only while the proxy is attached to a subject.
		/// </summary>
		bool IsConnected { get; }
	}
}
