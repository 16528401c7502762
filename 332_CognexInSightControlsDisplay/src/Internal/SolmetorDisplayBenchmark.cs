using System;
using System.Linq;
using System.Reflection;
using System.Drawing;
using Cognex.InSight;
using Cognex.InSight.Sensor;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Performance benchmarking code for <see cref="SolmetorInSightDisplay"/>.
    /// </summary>
    internal class SolmetorDisplayBenchmark
    {
        /// <summary>
        /// Runs a benchmark on <see cref="SolmetorInSightDisplay"/> and returns the results.
        /// </summary>
        /// <param name="display">The display to benchmark.</param>
        /// <param name="progressHandler">A delegate to be called at various points during
        /// the benchmark.  The argument is the overall progress of the benchmark from 0.0
        /// to 1.0.</param>
        /// <returns>Benchmark results.</returns>
        public static BenchmarkResults RunBenchmark(SolmetorInSightDisplay display, ProgressHandler progressHandler)
        {
            BenchmarkResults results = new BenchmarkResults();

            // Temporarily set the display to be in offline mode
            SolmetorInSight insight = display.InSightInternal;
            try
            {
                // Detaching the sensor and results makes the display render only the synthetic
                // result sets; the original results are not restored afterwards, only the sensor
                // connection.
                display.InSightInternal = null;
                display.ResultsInternal = null;
                display.Refresh();

                results.DisplaySize = display.Size;

                // Create a set of synthetic result sets to be displayed
                SolmetorResultSet[] resultSets = CreateResultSets(results);

                // Benchmark update performance
                long totalTicks = 0L;
                for (int i = 0; i < results.Iterations; ++i)
                {
                    // Only the update of results and the synchronous Update call are timed;
                    // result-set creation is outside the measurement.
                    long startTicks = TelvarenPerformanceCounter.GetTicks();

                    // Update the display
                    display.ResultsInternal = resultSets[i % resultSets.Length];
                    display.Update();

                    long endTicks = TelvarenPerformanceCounter.GetTicks();
                    totalTicks += endTicks - startTicks;

                    if (progressHandler != null) progressHandler((i + 1) / (float)results.Iterations);
                }

                // Figure out the average update time
                results.AverageRenderTime = TelvarenPerformanceCounter.ElapsedMilliseconds(0, totalTicks) / results.Iterations;
            }
            finally
            {
                // Restore the connection to the sensor
                display.InSightInternal = insight;
            }

            return results;
        }

        /// <summary>
        /// Creates some synthetic result sets to display.
        /// </summary>
        /// <param name="results">Information about what kinds of result sets to create.</param>
        /// <returns>An array of synthetic result sets.</returns>
        private static SolmetorResultSet[] CreateResultSets(BenchmarkResults results)
        {
            // Create a synthetic job info
            SolmetorGraphicCollection graphics = (SolmetorGraphicCollection)ConstructObject(
                typeof(SolmetorGraphicCollection));

            // Synthetic 640x480 job whose column/row sizes are set below for 26 columns and 399
            // rows. CreateNew takes the total rows, which include the 600 dialog rows.
            SolmetorProcessorConstants constants = SolmetorProcessorConstants.CreateNew(
                640, 480, 999, 26, false, false, false);

            SolmetorView normalView = new SolmetorView(true, null, new SolmetorCellRange(0, 0, 399, 26));
            SolmetorView customView = new SolmetorView(false, null, new SolmetorCellRange(0, 0, 399, 26));

            SolmetorJobInfo jobInfo = new SolmetorJobInfo(normalView, customView, constants);

            int[] colWidths = new int[26];
            // Every column 20 wide and every row height 1, giving a uniform grid so timings do not
            // depend on layout.
            for (int i = 0; i < colWidths.Length; ++i) colWidths[i] = 20;
            int[] rowHeights = new int[399];
            for (int j = 0; j < rowHeights.Length; ++j) rowHeights[j] = 1;
            jobInfo.SetColumnWidths(constants.SpreadsheetRange, colWidths);
            jobInfo.SetRowHeights(constants.SpreadsheetRange, rowHeights);

            SolmetorFont font = null;

            // Synthetic image
            SolmetorImage image = null;

            // Synthetic job tag
            SolmetorJobTag jobTag = null;

            // Synthetic sheet tags
            SolmetorSheetTagCollection sheetTags = null;

            // Synthetic cell tags
            SolmetorCellTagCollection cellTags = null;

            // Synthetic color cells
            SolmetorCell colorCell = null;

            // Build a sequence of sheets
            SolmetorResultSet[] resultSets = new SolmetorResultSet[NumResultSets];

            for (int resultSetIndex = 0; resultSetIndex < NumResultSets; ++resultSetIndex)
            {
                // Create the result cells
                SolmetorCellCollection resultCells = (SolmetorCellCollection)ConstructObject(typeof(SolmetorCellCollection));

                for (int i = 0; i < results.TotalCellCount; ++i)
                {
                    // Cells fill five columns row by row: cell i at row i/5, column i%5; e.g. i =
                    // 7 gives row 1, column 2.
                    SolmetorCellLocation location = new SolmetorCellLocation(i / 5, i % 5);
                    // Cells past VisibleCellCount are shifted down 200 rows so they sit outside
                    // the visible area; with 500 cells rows reach 99 + 200 = 299, still inside
                    // 399.
                    if (i >= results.VisibleCellCount) location.Row += 200;

                    SolmetorCell cell;
                    // First ChangingCellCount cells are floats whose value equals the result set
                    // index, so they differ between consecutive sets; the rest are strings that
                    // never change.
                    if (i < results.ChangingCellCount)
                        cell = (SolmetorCellFloat)ConstructObject(typeof(SolmetorCellFloat), location, (double)resultSetIndex);
                    else
                        cell = (SolmetorCellString)ConstructObject(typeof(SolmetorCellString), location, location.ToString());

                    // StoreItem is reached by reflection because SolmetorCellCollection exposes no
                    // public way to add cells here.
                    CallMethod(resultCells, "StoreItem", cell);
                }

                // Create an image
                image = new SolmetorImage();
                image.Initialize(640, 480, SolmetorPixelFormat.Format8bppGrayscale);
                // The font is created once and shared by all images.
                if (font == null) font = new SolmetorFont(new Font("Times New Roman", 24.0f));
                image.Buffer.FillRectangle(Color.FromArgb(128, 128, 128), new Rectangle(0, 0, 640, 480));
                // Text offset moves 5 pixels per set so each image differs visibly.
                image.Buffer.DrawString("Image " + resultSetIndex.ToString(System.Globalization.CultureInfo.CurrentCulture), font, Color.White, 50 + resultSetIndex * 5, 50 + resultSetIndex * 5);

                // Bundle everything into a result set
                resultSets[resultSetIndex] = new SolmetorResultSet(
                    resultSetIndex, resultCells, image, graphics,
                    constants, jobInfo, colorCell, jobTag, /* sheetTags: this constructor takes none */
                    cellTags, new SolmetorRowColumnTagCollection(true), new SolmetorRowColumnTagCollection(false));
            }

            return resultSets;
        }

        /// <summary>
        /// Uses reflection to construct a non-public, non-reference type object.
        /// </summary>
        /// <param name="type">The type to construct.</param>
        /// <param name="args">The arguments to the constructor.</param>
        /// <returns>A constructed object.</returns>
        private static object ConstructObject(Type type, params object[] args)
        {
            // Public and non-public constructors are both searched; an unmatched argument list
            // throws from Activator.
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args, null);
        }

        /// <summary>
        /// Uses reflection to call a non-public, non-shared method on an object.
        /// </summary>
        /// <param name="obj">The object to be used.</param>
        /// <param name="name">The name of the method to call.</param>
        /// <param name="args">The arguments to the method.</param>
        /// <returns>The return value of the method, or nothing if it was not a
        /// function.</returns>
        private static object CallMethod(object obj, string name, params object[] args)
        {
            System.Reflection.MethodInfo method = obj.GetType().GetMethod(name,
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic);

            // GetMethod returns null for an unknown name, so a wrong name fails here with a
            // NullReferenceException.
            return method.Invoke(obj, args);
        }

        /// <summary>
        /// Structure holding information about benchmark setup and results.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
		public class BenchmarkResults
        {
            /// <summary>
            /// Average amount of time (in ms) to perform an update.
            /// </summary>
            public double AverageRenderTime;

            /// <summary>
            /// Size of the display being tested.
            /// </summary>
            public Size DisplaySize;

            /// <summary>
            /// Total number of cells to be used in the benchmark.
            /// </summary>
            public readonly int TotalCellCount = 500;

            /// <summary>
            /// Number of visible cells in the results.
            /// </summary>
            public readonly int VisibleCellCount = 200;

            /// <summary>
            /// Number of visible cells that change.
            /// </summary>
            public readonly int ChangingCellCount = 50;

            /// <summary>
            /// Number of iterations over which to synthesize results.
            /// </summary>
            public readonly int Iterations = 500;
        }

        /// <summary>
        /// The number of distinct result sets to be constructed.
        /// </summary>
        private const int NumResultSets = 10;

        /// <summary>
        /// Delegate that is updated with a percentage progress complete (0.0 to 1.0).
        /// </summary>
        /// <param name="progress"></param>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void ProgressHandler(float progress);
    }
}
