/*
 * Declares a source of key-press handlers, each taking a sender and WPF KeyEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Cognex.Designer.Scripting.IDE.Documents.Internal
{
    public interface IKeyboardShortcutProvider
    {
        IEnumerable<Action<object, KeyEventArgs>> KeyPressHandlers { get; }
    }
}
