/*
 * Finds two cells by name within the tool's cell range and reads blob area values from one of
 * them. InternalParse goes through CellRange and records the location of each cell whose name ends
 * with one of two fixed suffixes. BlobAreas looks up the recorded blob-results location in the
 * live result set and turns its object array into doubles, and EditRegionCellLocation returns the
 * other recorded location. Until InternalParse has recorded a match, both use the field's default
 * location.
 */
using System;
using Cognex.InSight.Cell;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.InSight.EasyBuilder.ViewModels.Steps.Inspect.Tools.CountBlobs
{
    public class SetupBlobsTool : EzTool
    {
        /// <summary>
        /// Written by InternalParse on each matching cell, so a later match in the range replaces
        /// an earlier one.
        /// </summary>
        private SolmetorCellLocation editRegionLocation;
        private SolmetorCellLocation blobResultsLocation;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public SetupBlobsTool(InspectStepViewModel inspect) : base(inspect, true, null)
        {
        }

        internal override bool IsTemporary { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return true; } }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override Cognex.InSight.Controls.Display.Internal.SolmetorEditableDisplayGraphic[] GetViewableEditGraphics() { return null; }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] protected override void InternalParse(Cognex.InSight.Cell.SolmetorCellCollection cells)
        {
            var c = CellRange;
            var e = default(SolmetorCell);
            var f = default(string);
            foreach (var d in c)
            {
                e = (SolmetorCell)cells[d];
                // Locations in the range with no cell, or cells without a name, are skipped.
                if (e == null)
                {
                    continue;
                }
                f = (string)e.Name;
                if (f == null)
                {
                    continue;
                }
                // Both suffix tests are ordinal and the blob-results test runs first, so a name
                // that ends with both suffixes is recorded only as the blob-results cell.
                if (f.EndsWith((string)Strings.PbwCxcP1vV(22472), StringComparison.Ordinal))
                {
                    blobResultsLocation = d;
                    continue;
                }
                if (f.EndsWith((string)Strings.PbwCxcP1vV(5662), StringComparison.Ordinal))
                {
                    editRegionLocation = d;
                    continue;
                }
            }
        }

        public double[] BlobAreas { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
            {
                // Any missing link in the chain from InSight to the cell gives this empty array
                // rather than null.
                var a = new double[0];
                object[] c = null;
                var inSight = (SolmetorInSight)InSight;
                if (inSight != null)
                {
                    var results = (SolmetorResultSet)inSight.Results;
                    if (results != null)
                    {
                        var resultCells = (SolmetorCellCollection)results.Cells;
                        if (resultCells != null)
                        {
                            var cell = (SolmetorCell)resultCells[blobResultsLocation];
                            if (cell != null)
                            {
                                // The `as` cast yields null when the result value is not an object
                                // array, which also leads to the empty array.
                                c = ((SolmetorCogCellResult)cell.CellResult).Value as object[];
                            }
                        }
                    }
                }
                if (c == null)
                {
                    return a;
                }
                a = new double[c.Length];
                // Array.Copy unboxes each element into the double array, so every element must be
                // a boxed double for the copy to succeed.
                Array.Copy(c, a, a.Length);
                return a;
            }
        }

        public SolmetorCellLocation EditRegionCellLocation { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
            {
                return editRegionLocation;
            }
        }

        public override string ImagePath { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
            {
                return "";
            }
        }
    }
}
