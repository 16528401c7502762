// The change flags that the OCR controls test on a ChangedEventArgs.StateFlags of the engine's objects
// (a character assignment, a drawn rectangle). No file of the tree gives their bit values: the ones
// below are chosen for the build, above every per-class Sf bit that the tree's MivaNix classes use.
namespace MivaNix
{
    public static class StateFlags
    {
        /// <summary>The wrapped core object changed (an assignment's score, say).</summary>
        public const long CoreObjectModified = 1L << 40;

        /// <summary>A graphic changed shape or pose.</summary>
        public const long GraphicModified = 1L << 41;

        /// <summary>A graphic changed size.</summary>
        public const long GraphicResized = 1L << 42;
    }
}
