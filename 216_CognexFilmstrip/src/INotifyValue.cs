/*
 * Read-only value whose Changed event signals updates; covariant in T.
 */
namespace Cognex.Filmstrip
{
    using System;

    public interface INotifyValue<out T>
    {
        T Value { get; }
        event EventHandler Changed;
    }
}
