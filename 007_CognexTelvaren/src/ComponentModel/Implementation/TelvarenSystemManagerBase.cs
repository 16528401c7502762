using System;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Exceptions;

using System.Runtime.InteropServices;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
	/// <summary>
	/// Base implementation of <see cref="ITelvarenSystemManager"/>.
	/// </summary>
	[ComVisible(false)]
	public abstract class TelvarenSystemManagerBase : TelvarenReferenceCountedComponentBase, ITelvarenSystemManagerWithRefresh
	{
		/// <summary>
		/// Internal implementation of the <see cref="CanConnect"/> method.
		/// </summary>
		protected abstract bool InternalCanConnect(ITelvarenConnectionParameters parameters, Type service);

		/// <summary>
		/// Internal implementation of the <see cref="Connect"/> method.
		/// </summary>
		protected abstract object InternalConnect(ITelvarenConnectionParameters parameters, Type service);

		/// <summary>
		/// Internal implementation of the <see cref="GetSystemTypes"/> method.
		/// </summary>
		protected abstract ITelvarenSystemTypeInformation[] InternalGetSystemTypes();

		/// <summary>
		/// Internal implementation of the <see cref="GetSystemType"/> method.
		/// </summary>
		protected abstract ITelvarenSystemTypeInformation InternalGetSystemType(ITelvarenConnectionParameters parameters);


		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		protected TelvarenSystemManagerBase(string browseName, string displayName, string description)
			: base(browseName, displayName, description)
		{
		}

		#region ITelvarenSystemManager Members

		/// <summary>
		/// Returns true if this component can connect to a system by using the given connection parameters.
		/// </summary>
		public bool CanConnect(ITelvarenConnectionParameters parameters, Type service)
		{
			// Only CanConnect, BeginConnect and the Internal calls that check it themselves reject
			// use after disposal; the other public members forward without this check.
			ThrowIfDisposed();

			return InternalCanConnect(parameters, service);
		}


		/// <summary>
		/// Connects to the system described by the given connection parameters.
		/// </summary>
		public object Connect(ITelvarenConnectionParameters parameters, Type service)
		{
			// Unlike CanConnect, this does not check disposal itself, so derived InternalConnect
			// code has to do it.
			return InternalConnect(parameters, service);
		}

		/// <summary>
		/// Begins connecting to the system described by the given connection parameters.
		/// </summary>
		public ITelvarenAsyncMethod BeginConnect(ITelvarenConnectionParameters parameters, Type service)
		{
			ThrowIfDisposed();

			return InternalBeginConnect(parameters, service);
		}

		protected virtual ITelvarenAsyncMethod InternalBeginConnect(ITelvarenConnectionParameters parameters, Type service)
		{
			// The default wraps a synchronous connect in an async-method object, so managers
			// without real async support still satisfy BeginConnect.
			return new TelvarenSynchronousConnect(this, parameters, service);
		}

		/// <summary>
		/// determine if a system exists at the specified address
		/// </summary>
		/// <param name="connectionString"></param>
		/// <returns></returns>
		public virtual bool RecognizeSystem(string connectionString)
		{
			// The string is parsed before the virtual check, so a malformed connection string
			// fails here whatever the derived class does.
			TelvarenConnectionString cs = new TelvarenConnectionString(connectionString);
			return InternalRecognizeSystem(cs);
		}

		/// <summary>
		/// determine if a system exists at the specified address
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		protected virtual bool InternalRecognizeSystem(TelvarenConnectionString param)
		{
			// Derived managers must override this for RecognizeSystem to work; the base always
			// throws.
			throw new NotImplementedException("This product has not yet implemented RecognizeSystem");
		}

		public ITelvarenSystem GetSystem(string connectionString)
		{
			TelvarenConnectionString cs = new TelvarenConnectionString(connectionString);
			return InternalGetSystem(cs);
		}

		protected virtual ITelvarenSystem InternalGetSystem(TelvarenConnectionString param)
		{
			// Derived managers must override this for GetSystem to work; the base always throws.
			throw new NotImplementedException("This product has not yet implemented GetSystem");
		}

		public ITelvarenSystemTypeInformation[] GetSystemTypes()
		{
			return InternalGetSystemTypes();
		}

		public ITelvarenSystemTypeInformation GetSystemType(ITelvarenConnectionParameters parameters)
		{
			return InternalGetSystemType(parameters);
		}

		#endregion

		#region ITelvarenSystemManagerWithRefresh Members

		/// <summary>
        /// Refreshes the list of system types.
		/// </summary>
		public void RefreshSystemTypes()
		{
			InternalRefreshSystemTypes();
		}

		/// <summary>
        /// Refreshes the list of system types.
        /// </summary>
		protected virtual void InternalRefreshSystemTypes()
		{ /* default virtual implementation is no-op */}

		#endregion
	}
}
