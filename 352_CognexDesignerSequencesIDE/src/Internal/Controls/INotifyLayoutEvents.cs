/*
 * Lets listeners subscribe to the implementer's Measured and Arranged events, named after the two
 * WPF layout passes.
 */
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using System;
using System.Runtime.Versioning;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls;

public interface INotifyLayoutEvents
{
	event EventHandler Measured;

	event EventHandler Arranged;
}
