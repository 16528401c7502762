using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Cognex.InSight.Controls.UI
{
    /// <summary>
    /// Asynchronous work run by a dialog, reporting its progress as a percentage and a message.
    /// </summary>
    public delegate Task AsyncDialogCallback(IProgress<Tuple<int, string>> progressReporter);

    /// <summary>
    /// Raised when the form window state changes.
    /// </summary>
    public delegate void FormWindowStateChangedEventHandler(object sender, FormWindowStateChangedEventArgs e);

    /// <summary>
    /// Raised when a tabbed child changes.
    /// </summary>
    public delegate void TdiChildChangeEventHandler(object sender, TdiChildChangeEventArgs e);

    /// <summary>
    /// Word break callback handed to the native rich text box.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
    public delegate int WordBreakDelegate(string text, int currentIndex, int textLength, int operationCode);
}
