using System;
using System.Net.NetworkInformation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Net;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Net.Implementation.Attributes;

namespace Cognex.Telvaren.ComponentModel.Implementation
{
    /// <summary>
    /// The state change that the TelvarenConnectedSystemStateChanged event was fired for
    /// </summary>
    /// <remarks>
    /// If more than one change of state occurred since the last event notification
    /// that {is a normally occurring condition}, TelvarenChangedStates will contain more than one TelvarenConnectedSystemChangedState
    /// value that is the logical OR of those state changes.
    /// </remarks>
    public delegate void TelvarenConnectedSystemStateChangedEventHandler(
        Object sender,
        TelvarenConnectedSystemStateChangedEventArgs args);
}
