/*
 * Lets listeners learn when a control has been measured and when it has been arranged.
 */
using System;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    public interface INotifyLayoutEvents
    {
        event EventHandler Measured;

        event EventHandler Arranged;
    }
}
