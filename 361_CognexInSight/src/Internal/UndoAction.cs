/*
 * Estimates, as plain integers, how much memory undo data takes, using a fixed base cost and one
 * static helper per data shape. It is also the abstract base for undo-able actions, which only
 * subclasses can construct.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Internal
{
    // Base class for internal and public undo-able actions. Primarily
    // for storage and refrencing of generic undo-able actions.
    [Guid("97CA89AC-DF78-4AF6-8C53-AA65AF020925")]
    public abstract class UndoAction
    {
        internal static int BaseCost
        {
            get { return 128; }
        }

        /// <summary>
        /// Null counts as 4; otherwise the cost is the length plus 16, so 100 bytes cost 116. The
        /// int and string overloads scale by 4 and 2 per element, so "abc" costs 22.
        /// </summary>
        public static int CostOf(byte[] a)
        {
            return a == null ? 4 : (a.Length + 16);
        }

        public static int CostOf(int[] a)
        {
            return a == null ? 4 : (a.Length * 4 + 16);
        }

        public static int CostOf(string a)
        {
            return a == null ? 4 : (a.Length * 2 + 16);
        }

        public static int CostOf(SolmetorCellTagCollection a)
        {
            if (a == null)
                return 4;
            int r = UndoAction.BaseCost;
            // Each tag entry adds the length of its byte array, the buffer length of its tag
            // reader, or a flat 256 for any other value type.
            foreach (SolmetorCellTag i in a)
                foreach (DictionaryEntry j in i)
                    if (j.Value is byte[])
                        r += ((byte[]) j.Value).Length;
                    else if (j.Value is SolmetorTagReader)
                    {
                        SolmetorTagReader v = (SolmetorTagReader) j.Value;
                        // Counts the whole buffer behind the reader's MemoryStream, including any
                        // unused capacity, not just the bytes written.
                        r += ((MemoryStream) v.BinaryReader.BaseStream).GetBuffer().Length;
                    }
                    else
                        r += 256;
            return r;
        }

        public static int CostOf(SolmetorSymbolicTagCollection a)
        {
            if (a == null)
                return 4;
            int r = UndoAction.BaseCost;
            foreach (SolmetorSymbolicTag t in a)
                r += CostOf(t.Name) + 32;
            return r;
        }

        public static int CostOfSolmetorCells(ArrayList a)
        {
            if (a == null)
                return 4;
            int r = BaseCost;
            // Each cell adds the costs of its expression and its text plus a flat 256.
            foreach (SolmetorCell c in a)
                r += CostOf(c.GetExpression()) + CostOf(c.Text) + 256;
            return r;
        }

        protected UndoAction() { }
    }
}
