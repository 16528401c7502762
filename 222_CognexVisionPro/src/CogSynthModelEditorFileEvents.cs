namespace Cognex.VisionPro
{
    // The synthetic model editor's file events, which its multicaster raises and no part held: each carries the
    // flag a handler sets when it takes over the editor's own open/save action.

    /// <summary>Raised before the editor opens a file.</summary>
    public class CogSynthModelEditor_FileOpenEvent
    {
        public bool overridden;

        public CogSynthModelEditor_FileOpenEvent(bool overridden)
        {
            this.overridden = overridden;
        }
    }

    /// <summary>Raised before the editor saves its file.</summary>
    public class CogSynthModelEditor_FileSaveEvent
    {
        public bool overridden;

        public CogSynthModelEditor_FileSaveEvent(bool overridden)
        {
            this.overridden = overridden;
        }
    }

    /// <summary>Raised before the editor saves to a file the user chooses.</summary>
    public class CogSynthModelEditor_FileSaveAsEvent
    {
        public bool overridden;

        public CogSynthModelEditor_FileSaveAsEvent(bool overridden)
        {
            this.overridden = overridden;
        }
    }
}
