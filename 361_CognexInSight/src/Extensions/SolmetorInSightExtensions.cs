using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Extensions {

    /// <summary>Represents extension methods for the SolmetorInSight class</summary>
    /// <threadsafety static="false" instance="false"/>
    [Guid("FB850AB2-DE36-48D9-B3CA-F406D488D980")]
    public static class SolmetorInSightExtensions {

        /// <overloads>
        /// <para>Gets the result cell at the given location.</para>
        /// </overloads>
        /// <summary>
        /// <para>Gets the result cell at the given location.</para>
        /// </summary>
        /// <returns>
        /// <para>The result cell.</para>
        /// </returns>
        /// <remarks>
        /// <para>Gets the cell results from the InSight sensor at the last time <see cref="SolmetorInSight.GetResults()"/> was invoked.</para>
        /// </remarks>
        /// <seealso cref="SolmetorInSight.GetResults()"/>
        public static SolmetorCell GetCell(this SolmetorInSight inSight, SolmetorCellLocation location) {
            // Null is returned whenever the sensor is missing, offline, has no results yet, or the
            // location is invalid.
            if ((inSight == null) || (inSight.State == SolmetorInSightState.Offline) || (inSight.Results == null) || !location.IsValid) {
                return null;
            }
            return inSight.Results.Cells[location];
        }

        /// <summary>
        /// <para>Gets the result cell at the given location.</para>
        /// </summary>
        /// <returns>
        /// <para>The result cell.</para>
        /// </returns>
        /// <typeparam name="TResult">
        /// <para>The type of cell to get.</para>
        /// </typeparam>
        /// <remarks>
        /// <para>Gets the cell results from the InSight sensor at the last time <see cref="SolmetorInSight.GetResults()"/> was invoked.</para>
        /// </remarks>
        /// <seealso cref="SolmetorInSight.GetResults()"/>
        public static TResult GetCell<TResult>(this SolmetorInSight inSight, SolmetorCellLocation location)
            where TResult : SolmetorCell {
            // Null is also returned when the cell exists but is not of type TResult.
            return GetCell(inSight, location) as TResult;
        }

        /// <summary>
        /// <para>Gets the result graphics for the cell at the given location.</para>
        /// </summary>
        /// <returns>
        /// <para>The result graphics.</para>
        /// </returns>
        /// <param name="inSight"><para>The sensor to extend.</para></param>
        /// <param name="location"><para>The cell location to get.</para></param>
        /// <remarks>
        /// <para>Gets the cell results from the InSight sensor at the last time <see cref="SolmetorInSight.GetResults()"/> was invoked.</para>
        /// </remarks>
        /// <seealso cref="SolmetorInSight.GetResults()"/>
        public static IEnumerable<SolmetorGraphic> GetCellGraphics(this SolmetorInSight inSight, SolmetorCellLocation location) {
            // An empty sequence is returned instead of null, so callers can always enumerate the
            // result.
            IEnumerable<SolmetorGraphic> result = Enumerable.Empty<SolmetorGraphic>();
            if (inSight == null || inSight.State == SolmetorInSightState.Offline) {
                return result;
            }
            SolmetorResultSet results = inSight.Results;
            if (results == null || !location.IsValid) {
                return result;
            }
            // The filter runs lazily, so it sees the Graphics collection as it is at enumeration
            // time and not at call time.
            return results.Graphics.Items.Where(g => g.CellLocation == location);
        }

        /// <summary>
        /// <para>Gets the number of decimal places to use in formatting value results.</para>
        /// </summary>
        /// <returns>
        /// <para>The number of decimal places to use.</para>
        /// </returns>
        /// <param name="inSight"><para>The sensor to extend.</para></param>
        /// <param name="location"><para>The cell location to get.</para></param>
        /// <param name="defaultValue"><para>Value to use if a default cannot be obtained from the InSight.</para></param>
        public static int GetFormatDecimalPlaces(this SolmetorInSight inSight, SolmetorCellLocation location, int defaultValue) {
            // When several tags cover the location, the first one that yields a format wins.
            var tag = GetObjectsFromCellTags(inSight, location, SolmetorCellFormat.FromTag).FirstOrDefault();
            if (tag == null) {
                return defaultValue;
            }
            // The default is used only when no tag produces a format.
            return tag.DecimalPlaces;
        }

        /// <summary>
        /// This returns the non-null selector results for every cell tag whose range contains the
        /// location.
        /// </summary>
        private static IEnumerable<T> GetObjectsFromCellTags<T>(SolmetorInSight inSight, SolmetorCellLocation location,
            System.Func<SolmetorCellTag, T> selector) where T : class {
            IEnumerable<T> result = Enumerable.Empty<T>();
            if (inSight != null
                && inSight.Results != null
                && inSight.Results.CellTags != null
                && location.IsValid) {
                // The sequence is lazy, so it reflects CellTags as they are when it is enumerated.
                result = inSight.Results.CellTags.Cast<SolmetorCellTag>()
                    .Where(tag => tag.CellRange.Contains(location))
                    .Select(tag => new {tag, obj = selector(tag)})
                    .Where(a => a.obj != null)
                    .Select(a => a.obj);
            }
            return result;
        }

        /// <summary>
        /// <para>Gets the property sheet expression.</para>
        /// </summary>
        /// <returns>
        /// <para>The expression.</para>
        /// </returns>
        /// <param name="insight"><para>The sensor to extend.</para></param>
        public static string GetPropertySheetExpression(this SolmetorInSight insight) {
            string expression = null;
            if (insight != null) {
                // An expression that is missing from the property sheet gives null instead of an
                // error.
                var psExp = insight.GetInternalIsp().Expressions[SolmetorCellLocation.PropertySheet];
                if (psExp != null) {
                    expression = psExp.Expression;
                }
            }
            return expression;
        }

        /// <summary>
        /// <para>Gets the firmware version.</para>
        /// </summary>
        /// <returns>
        /// <para>The version.</para>
        /// </returns>
        /// <param name="inSight"><para>The sensor to extend.</para></param>
        public static SolmetorHostVersion GetFirmwareVersion(this SolmetorInSight inSight) {
            // Null is returned when there is no sensor or no sensor information.
            SolmetorHostVersion version = null;
            if (inSight != null && inSight.Sensor != null) {
                version = inSight.Sensor.Version;
            }
            return version;
        }
    }
}
