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
            return PDBgxcq9U6;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        private void SetStartOffset(int value)
        {
            PDBgxcq9U6 = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public int GetLength()
        {
            return hl5guguZmC;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        private void SetLength(int value)
        {
            hl5guguZmC = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void StartNode(AstNode node)
        {
            // The start offset is recorded only for the parameter whose running index matches the
            // target, measured as the output length so far.
            if (cQygFJKFb3 == iBegv9fUI8 && node is ParameterDeclaration)
            {
                SetStartOffset(IDHgjMPtcW.Length);
            }

            base.StartNode(node);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void EndNode(AstNode node)
        {
            // The base EndNode runs first so the parameter's full text is already written when its
            // length is measured.
            base.EndNode(node);

            if (node is ParameterDeclaration)
            {
                if (cQygFJKFb3 == iBegv9fUI8)
                {
                    // Length is the growth of the output since the start, e.g. output at 40 after
                    // starting at 28 gives 12.
                    SetLength(IDHgjMPtcW.Length - GetStartOffset());
                }

                // The index rises for every parameter, matched or not, so it counts parameters in
                // written order.
                cQygFJKFb3++;
            }
        }
    }
}
