/*
 * One connection to a system. It exposes the connection state, whether it can connect, the
 * connected system once there is one, a status message, and a settable detail view name. Events
 * report each of these changes.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenSystemConnection
  {
		#region Properties

		/// <summary>
		/// TelvarenConnectionState.Disposed is -1, so range checks such as state &gt;= Disconnected
		/// exclude it.
		/// </summary>
		TelvarenConnectionState ConnectionState
    {
      get;
    }
    bool CanConnect
    {
      get;
    }

    string DetailViewName
    {
      get;set;
    }

    ITelvarenSystem ConnectedSystem
    {
      get;
    }

    string StatusMessage
    {
      get;
    }
#endregion

		#region Events
		event System.EventHandler ConnectionStateChanged;
    event System.EventHandler ConnectedSystemChanged;
    event System.EventHandler StatusIconChanged;
    event System.EventHandler StatusMessageChanged;

    /// <summary>
    /// Uses TelvarenConnectedSystemStateChangedEventArgs instead of plain EventArgs, so the changed
    /// state of the connected system travels with the event.
    /// </summary>
    event TelvarenConnectedSystemStateChangedEventHandler ConnectedSystemStateChanged;
		#endregion Events
	}
}
