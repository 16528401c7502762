/*
 * Lets a presenter set a results view's status text and its character result rows, each a string
 * array, marshalling through BeginInvoke when needed.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System;
    using System.Collections.Generic;

    public interface IOcrMaxResultsView
    {
        bool InvokeRequired { get; }

        IAsyncResult BeginInvoke(Delegate method);

        // result list
        string StatusText { set; }

        List<string[]> CharacterResults { set; }
    }
}
