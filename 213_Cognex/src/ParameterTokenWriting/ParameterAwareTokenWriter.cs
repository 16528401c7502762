/*
 * Measures where one chosen parameter falls in the written C# output. As nodes are written, each
 * ParameterDeclaration is counted by currentIndex, and the one whose count equals targetIndex has
 * its start offset and character length in builder recorded.
 */
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.PatternMatching;

namespace ParameterTokenWriting
{
    partial class ParameterAwareTokenWriter : TextWriterTokenWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public int GetStartOffset()
        {
            return startOffset;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        private void SetStartOffset(int value)
        {
            startOffset = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public int GetLength()
        {
            return length;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        private void SetLength(int value)
        {
            length = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void StartNode(AstNode node)
        {
            // The offset is taken before base.StartNode writes anything, so it marks the
            // parameter's first character.
            if (currentIndex == targetIndex && node is ParameterDeclaration)
            {
                SetStartOffset(builder.Length);
            }

            base.StartNode(node);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void EndNode(AstNode node)
        {
            // Base output comes first so the measured length covers the parameter's full text; for
            // example, a builder length of 10 at start and 17 here gives a length of 7.
            base.EndNode(node);

            if (node is ParameterDeclaration)
            {
                if (currentIndex == targetIndex)
                {
                    SetLength(builder.Length - GetStartOffset());
                }

                // Counting after the comparison makes indexes zero-based: the first parameter
                // ended is index 0.
                currentIndex++;
            }
        }
    }
}
