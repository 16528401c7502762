/*
 * Wraps the hosting view. It exposes the WPF element to place in a window, its Source address,
 * focus and value conversion, and it raises initialization, console and key-preview notifications
 * as JSMethodArgs events.
 */
using System;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    public delegate void JSMethodEventHandler(Object sender, JSMethodArgs args);
    public interface IWebEditorAdapter : IDisposable
    {
        event EventHandler<JSMethodArgs> NativeViewInitialized;
        event EventHandler<JSMethodArgs> ConsoleMessage;
        event EventHandler<JSMethodArgs> PreviewKeyDown;
        event EventHandler<JSMethodArgs> PreviewKeyUp;
        Uri Source { get; set; }
        UIElement Control { get; }
        void Focus();
        object  ConvertToType(object value,Type typeName);
    }
}
