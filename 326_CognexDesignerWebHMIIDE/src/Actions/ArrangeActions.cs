namespace Cognex.Designer.WebHMI.IDE.Actions
{
    using System.Windows;
    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.WebHMI.IDE.WebEditors;

    // The web page editor's align, size and spacing actions (Edit|Align, Edit|Size, Edit|Spacing). No file of the
    // sources holds them; written from their callers (the Align*, Equal* and *Spacing actions). Each acts on the
    // selected elements of one parent (at least two) through the designer's positioning commands, so a step is
    // undone as one; the first selected element is the reference.

    /// <summary>Aligns the selected elements to the first one.</summary>
    internal static class Align
    {
        public static void AlignLeft() => Run(AlignmentMode.Lefts);

        public static void AlignRight() => Run(AlignmentMode.Rights);

        public static void AlignTop() => Run(AlignmentMode.Tops);

        public static void AlignBottom() => Run(AlignmentMode.Bottoms);

        public static void AlignCenter() => Run(AlignmentMode.Centers);

        public static void AlignMiddle() => Run(AlignmentMode.Middles);

        private static void Run(AlignmentMode mode) =>
            WebHMIActions.RunOnlyOnSameLevel<IRectangle>((editor, elements) =>
                editor.Queue.AppendNewCommand(new AlignCommand(elements, mode)), 2);
    }

    /// <summary>Gives the selected elements the width, height or size of the first one.</summary>
    internal static class Sizing
    {
        public static void WidthsEqual() =>
            WebHMIActions.RunOnlyOnSameLevel<IRectangle>((editor, elements) =>
                editor.Queue.AppendNewCommand(new EqualWidthCommand(elements, elements[0].Width)), 2);

        public static void HeightsEqual() =>
            WebHMIActions.RunOnlyOnSameLevel<IRectangle>((editor, elements) =>
                editor.Queue.AppendNewCommand(new EqualHeightCommand(elements, elements[0].Height)), 2);

        public static void SizesEqual() =>
            WebHMIActions.RunOnlyOnSameLevel<IRectangle>((editor, elements) =>
                editor.Queue.AppendNewCommand(new EqualSizeCommand(elements, new Size(elements[0].Width, elements[0].Height))), 2);
    }

    /// <summary>Spaces the selected elements equally, or closes the spaces between them.</summary>
    internal static class Spacing
    {
        public static void EqualHorizontalSpacing() =>
            WebHMIActions.RunOnlyOnSameLevel<IRectangle>((editor, elements) =>
                editor.Queue.AppendNewCommand(new EqualHorizSpacingCommand(elements)), 2);

        public static void EqualVerticalSpacing() =>
            WebHMIActions.RunOnlyOnSameLevel<IRectangle>((editor, elements) =>
                editor.Queue.AppendNewCommand(new EqualVertSpacingCommand(elements)), 2);

        public static void RemoveHorizontalSpacing() =>
            WebHMIActions.RunOnlyOnSameLevel<IRectangle>((editor, elements) =>
                editor.Queue.AppendNewCommand(new RemoveHorizSpacingCommand(elements)), 2);

        public static void RemoveVerticalSpacing() =>
            WebHMIActions.RunOnlyOnSameLevel<IRectangle>((editor, elements) =>
                editor.Queue.AppendNewCommand(new RemoveVertSpacingCommand(elements)), 2);
    }
}
