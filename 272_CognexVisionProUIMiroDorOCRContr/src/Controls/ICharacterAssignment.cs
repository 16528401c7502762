/*
 * Describes one character assigned to a shape, with its score, a typed accessor for the underlying
 * assignment object and an event raised on change.
 */
namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls
{
    using MivaNix;
    using MivaNix.ELCore;
    using System;

    public interface ICharacterAssignment
    {
        IShape Shape { get; }
        ClassItem Character { get; }
        T GetOriginalAssignment<T>() where T : class;
        double Score { get; }

        event EventHandler<ChangedEventArgs> Changed;
    }
}
