using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Newtonsoft.Json;


namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Represents a defect, and is simply a collection of classifications, along with some
    /// basic information about the defect.  For more detail one must iterate through the
    /// classifications and parameters.
    /// </summary>
    [ComVisible(false)]
    [Guid("B67CB452-222C-4389-A563-437D5579BAD9")]
    public class SolmetorBeadInspectDefect : IEquatable<SolmetorBeadInspectDefect>
    {
        // Helps keeps the classifications of a defect, but isn't really that useful, as they are visible at a higher level.

        private readonly List<SolmetorBeadInspectDefectClassification> mClassifications = new List<SolmetorBeadInspectDefectClassification>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorBeadInspectDefect"/> class.
        /// </summary>
        public SolmetorBeadInspectDefect()
        {
        }

        /// <summary>
        /// Reads one defect record. The field order is fixed by the stream: indices, area,
        /// thickness, coverage, steps, contrasts, bounds, then classifications; reordering these
        /// reads misreads every later field.
        /// </summary>
        internal static SolmetorBeadInspectDefect FromStream(IspReader reader, SolmetorResourceText resourceText)
        {
            // We don't need to load that much data in here at all, but it's nice to at
            // least be able to show such basic facts like bounds, area, etc...

            var defect = new SolmetorBeadInspectDefect();

            defect.DefectIndex = reader.ReadInt32();
            defect.FirstCaliperIndex = reader.ReadInt32();
            defect.LastCaliperIndex = reader.ReadInt32();

            defect.Area = reader.ReadSingle();

            defect.MinimumBeadThickness = reader.ReadSingle();
            defect.MaximumBeadThickness = reader.ReadSingle();

            defect.MinimumCoverage = reader.ReadSingle();
            defect.MaximumCoverage = reader.ReadSingle();

            defect.Edge0MaximumStep = reader.ReadSingle();
            defect.Edge1MaximumStep = reader.ReadSingle();

            defect.Edge0Contrast = reader.ReadSingle();
            defect.Edge1Contrast = reader.ReadSingle();

            // The bounds are stored as x, y, height, width, angle, curve; height comes before
            // width here, unlike the order the region properties are set below.
            var boundsX = reader.ReadSingle();
            var boundsY = reader.ReadSingle();
            var boundsHeight = reader.ReadSingle();
            var boundsWidth = reader.ReadSingle();
            var boundsAngle = reader.ReadSingle();
            var boundsCurve = reader.ReadSingle();
            defect.Bounds = new SolmetorGraphicRegion
                            {
                                Location = new SolmetorImageLocation(boundsX, boundsY),
                                Height = boundsHeight,
                                Width = boundsWidth,
                                Angle = boundsAngle,
                                Curve = boundsCurve
                            };

            // Each classification reads its own nested parameters, so this loop must consume all
            // of them to leave the reader at the end of this defect.
            var numberOfClassifications = reader.ReadInt32();
            for (var i = 0; i < numberOfClassifications; ++i)
            {
                var defectClass = SolmetorBeadInspectDefectClassification.FromStream(reader, resourceText);
                defect.mClassifications.Add(defectClass);
            }

            return defect;
        }

        /// <summary>
        /// Gets the first caliper index.
        /// </summary>
        [JsonProperty("firstCaliperIndex")]
        public int FirstCaliperIndex { get; private set; }

        /// <summary>
        /// Gets the last caliper index.
        /// </summary>
        [JsonProperty("lastCaliperIndex")]
        public int LastCaliperIndex { get; private set; }

        /// <summary>
        /// Gets all the defect classifications associate with this defect.
        /// </summary>
        [JsonProperty("classifications")]
        public IEnumerable<SolmetorBeadInspectDefectClassification> Classifications
        {
            // Exposes the live backing list; the private setter is used by JSON deserialization.
            get { return mClassifications; }
            private set
            {
                mClassifications.Clear();
                // A null collection from JSON is stored as empty.
                mClassifications.AddRange(value ?? Enumerable.Empty<SolmetorBeadInspectDefectClassification>());
            }
        }

        /// <summary>
        /// Gets the first edge contrast.
        /// </summary>
        [JsonProperty("firstEdgeContrast")]
        public float Edge0Contrast { get; private set; }

        /// <summary>
        /// Gets the second edge contrast.
        /// </summary>
        [JsonProperty("secondEdgeContrast")]
        public float Edge1Contrast { get; private set; }

        /// <summary>
        /// Gets the maximum step of the first edge.
        /// </summary>
        [JsonProperty("firstEdgeMaxStep")]
        public float Edge0MaximumStep { get; private set; }

        /// <summary>
        /// Gets the maximum step of the second edge.
        /// </summary>
        [JsonProperty("secondEdgeMaxStep")]
        public float Edge1MaximumStep { get; private set; }

        /// <summary>
        /// Gets the maximum bead coverage.
        /// </summary>
        [JsonProperty("maxBeadCoverage")]
        public float MaximumCoverage { get; private set; }

        /// <summary>
        /// Gets the minimum bead coverage.
        /// </summary>
        [JsonProperty("minBeadCoverage")]
        public float MinimumCoverage { get; private set; }

        /// <summary>
        /// Gets the maximum bead thickness.
        /// </summary>
        [JsonProperty("maxBeadThickness")]
        public float MaximumBeadThickness { get; private set; }

        /// <summary>
        /// Gets the minimum bead thickness.
        /// </summary>
        [JsonProperty("minBeadThickness")]
        public float MinimumBeadThickness { get; private set; }

        /// <summary>
        /// Gets the area of this defect.
        /// </summary>
        [JsonProperty("area")]
        public float Area { get; private set; }

        /// <summary>
        /// Gets the defect index.
        /// </summary>
        [JsonProperty("defectIndex")]
        public int DefectIndex { get; private set; }

        /// <summary>
        /// Gets the bounds of this defect.
        /// </summary>
        [JsonProperty("bounds")]
        [JsonConverter(typeof(JsonRegionConverter))]
        public SolmetorGraphicRegion Bounds { get; private set; }

        #region IEquatable

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param><filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((SolmetorBeadInspectDefect)obj);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(SolmetorBeadInspectDefect other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            bool boundsEqual;
            // When both regions are present, they are compared field by field with a 0.001
            // tolerance. Otherwise they are equal only if both are null.
            if (Bounds != null && other.Bounds != null)
            {
                boundsEqual = Bounds.Location.Equals(other.Bounds.Location)
                        && SolmetorMath.AreEpsilonEqual(Bounds.Height, other.Bounds.Height, 0.001f)
                        && SolmetorMath.AreEpsilonEqual(Bounds.Width, other.Bounds.Width, 0.001f)
                        && SolmetorMath.AreEpsilonEqual(Bounds.Curve, other.Bounds.Curve, 0.001f)
                        && SolmetorMath.AreEpsilonEqual(Bounds.Angle, other.Bounds.Angle, 0.001f);
            }
            else
            {
                boundsEqual = Bounds == null && other.Bounds == null;
            }

            // The float fields use the same 0.001 tolerance as the parameters. Classifications
            // must match in the same order, and each one is compared deeply.
            return boundsEqual
                && FirstCaliperIndex == other.FirstCaliperIndex
                && LastCaliperIndex == other.LastCaliperIndex
                && DefectIndex == other.DefectIndex
                && SolmetorMath.AreEpsilonEqual(Edge0Contrast, other.Edge0Contrast, 0.001f)
                && SolmetorMath.AreEpsilonEqual(Edge1Contrast, other.Edge1Contrast, 0.001f)
                && SolmetorMath.AreEpsilonEqual(Edge0MaximumStep, other.Edge0MaximumStep, 0.001f)
                && SolmetorMath.AreEpsilonEqual(Edge1MaximumStep, other.Edge1MaximumStep, 0.001f)
                && SolmetorMath.AreEpsilonEqual(MaximumCoverage, other.MaximumCoverage, 0.001f)
                && SolmetorMath.AreEpsilonEqual(MinimumCoverage, other.MinimumCoverage, 0.001f)
                && SolmetorMath.AreEpsilonEqual(MaximumBeadThickness, other.MaximumBeadThickness, 0.001f)
                && SolmetorMath.AreEpsilonEqual(MinimumBeadThickness, other.MinimumBeadThickness, 0.001f)
                && SolmetorMath.AreEpsilonEqual(Area, other.Area, 0.001f)
                && mClassifications.SequenceEqual(other.mClassifications);
        }

        // NOTE: In the System.Object base class, GetHashCode() is defined as virtual (so we should probably
        //  override it when overriding Equals()).

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            unchecked
            {
                // The list adds only its count, which equal objects share. The floats hash their
                // exact values, so objects equal only within Equals' tolerance may still hash
                // differently.
                int hashCode = (mClassifications != null ? mClassifications.Count : 0);
                hashCode = (hashCode * 397) ^ FirstCaliperIndex;
                hashCode = (hashCode * 397) ^ LastCaliperIndex;
                hashCode = (hashCode * 397) ^ Edge0Contrast.GetHashCode();
                hashCode = (hashCode * 397) ^ Edge1Contrast.GetHashCode();
                hashCode = (hashCode * 397) ^ Edge0MaximumStep.GetHashCode();
                hashCode = (hashCode * 397) ^ Edge1MaximumStep.GetHashCode();
                hashCode = (hashCode * 397) ^ MaximumCoverage.GetHashCode();
                hashCode = (hashCode * 397) ^ MinimumCoverage.GetHashCode();
                hashCode = (hashCode * 397) ^ MaximumBeadThickness.GetHashCode();
                hashCode = (hashCode * 397) ^ MinimumBeadThickness.GetHashCode();
                hashCode = (hashCode * 397) ^ Area.GetHashCode();
                hashCode = (hashCode * 397) ^ DefectIndex;
                hashCode = (hashCode * 397) ^ (Bounds != null ? Bounds.GetHashCode() : 0);
                return hashCode;
            }
        }

        // NOTE: Since (== / !=) can accept null values, we do need to do the usual ReferenceEquals() check, and return the appropriate value.

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        ///   <c>true</c> if the parameter <paramref name="left" /> is 
        ///   equal to the parameter <paramref name="right" />; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(SolmetorBeadInspectDefect left, SolmetorBeadInspectDefect right)
        {
            return object.Equals(left, right);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        ///   <c>true</c> if the parameter <paramref name="left" /> is 
        ///   not equal to the parameter <paramref name="right" />; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(SolmetorBeadInspectDefect left, SolmetorBeadInspectDefect right)
        {
            return !object.Equals(left, right);
        }
        #endregion
    }

      /// <summary>
      /// Handles programmatic fixing of a defect.
      /// </summary>
      /// <remarks>
      /// This is the interface the HMI uses, and while it does specify the edit cell
      /// in which to do the fix, the HMI
      /// doesn't know, nor does anything else.  Edit cells are going away in the new
      /// world where FOV tools are fixed with tools that are not part of the application.
      /// </remarks>
      [ComVisible(false)]
      [Guid("29DBF27A-38F2-4578-B6CD-316F3CEC6681")]
      public class SolmetorBeadInspectDefectFixer : IDisposable
    {
        /// <summary>
        /// This is set to null on Dispose; Fix checks for that and returns without doing anything.
        /// </summary>
        private SolmetorInSight mInSight;

        private readonly SolmetorCellLocation mCellLocation;

        private string mCurrentExpression;

        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorBeadInspectDefectFixer"/> class.
        /// </summary>
        /// <param name="inSight">The in sight.</param>
        /// <param name="location">The location.</param>
        public SolmetorBeadInspectDefectFixer(SolmetorInSight inSight, SolmetorCellLocation location)
        {
            mInSight = inSight;
            mCellLocation = location;
            // The current expression is read once here and then kept current by the Expression
            // event. It stays null if the sensor has no results or the cell is missing.
            mCurrentExpression = GetCellExpression(mInSight, mCellLocation);
            SubscribeToEvents();
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeFromEvents();
            mInSight = null;
        }

        /// <summary>
        /// Gets the available fixes to a defect/classification/parameter.
        /// </summary>
        /// <param name="defect">The defect.</param>
        /// <param name="defectClass">The defect class.</param>
        /// <param name="defectParameter">The defect parameter.</param>
        /// <returns>An enumeration of available fixes.</returns>
        public static IEnumerable<SolmetorBeadInspectDefectFix> GetAvailableFixes(SolmetorBeadInspectDefect defect, SolmetorBeadInspectDefectClassification defectClass, SolmetorBeadInspectDefectParameter defectParameter)
        {
            // Defects with no bead path found get no fixes at all, and the sequence is empty.
            if (defectClass.ClassificationId != SolmetorBeadInspectDefectClassificationId.NoBeadPathFound)
            {
                // Parameter update.

                if (IncludeUpdateOption(defectClass, defectParameter))
                {
                    yield return new SolmetorBeadInspectDefectFix(SolmetorBeadInspectDefectFixId.UpdateParameter, defect, defectClass, defectParameter);
                }

                // Turn on fill edges.

                if (IncludeFillEdgeOption(defectClass))
                {
                    // Masking the calipers is always offered last for any other classification.
                    // Update comes first when it applies.
                    yield return new SolmetorBeadInspectDefectFix(SolmetorBeadInspectDefectFixId.UseFillEdges, defect, defectClass);
                }

                // Clear.

                yield return new SolmetorBeadInspectDefectFix(SolmetorBeadInspectDefectFixId.MaskCalipers, defect, defectClass);
            }
        }

        /// <summary>
        /// Applies a fix to the cell.
        /// </summary>
        /// <param name="fix">The fix (obtained from <see cref="GetAvailableFixes"/>).</param>
        /// <param name="expressionEditor">A compatible expression editor (created by a control that is bound to the cell).</param>
        public void Fix(SolmetorBeadInspectDefectFix fix, ISolmetorBeadInspectExpressionEditor expressionEditor)
        {
            // The call does nothing when the fix is null, after Dispose, or while disconnected. No
            // error is raised in those cases.
            if (fix == null || mInSight == null || mInSight.State == SolmetorInSightState.NotConnected)
            {
                return;
            }

            try
            {
                // The sensor expects a JSON array in this exact order: defect index,
                // classification id, parameter index or -1, fix id, expression. A missing
                // expression is sent as an empty string.
                var args = new object[]  { fix.Defect.DefectIndex, (int)fix.Classification.ClassificationId, fix.ParameterIndex ?? -1, (int)fix.FixId, mCurrentExpression ?? string.Empty };
                var request = JsonConvert.SerializeObject(args);
                var result = mInSight.GetInternalIsp().SystemResource.Post(ResourcePath, request);

                switch (fix.FixId)
                {
                    case SolmetorBeadInspectDefectFixId.UpdateParameter:
                    {
                        if (result != null)
                        {
                            // The sensor is expected to reply with an array of at least [argument
                            // index, value]. Any extra entries are ignored.
                            int[] response = JsonConvert.DeserializeObject<int[]>(result.ToString());
                            if (response.Length >= 2)
                            {
                                var cellIndex = response[0];
                                var paramValue = response[1];

                                // A negative argument index from the sensor means there is nothing
                                // to edit, and it is not treated as an error.
                                if (cellIndex >= 0)
                                {
                                    expressionEditor.SetArgumentValue(cellIndex, paramValue);
                                }
                            }
                            else
                            {
                                throw new SolmetorNetworkException(Cognex.InSight.Resources.InSight.UnexpectedSensorResponse);
                            }
                        }
                        else
                        {
                            throw new SolmetorNetworkException(Cognex.InSight.Resources.InSight.UnexpectedSensorResponse);
                        }
                    }
                        break;

                    case SolmetorBeadInspectDefectFixId.MaskCalipers:
                    case SolmetorBeadInspectDefectFixId.UseFillEdges:
                    {
                        // These fixes are applied on the sensor side, so the editor only needs to
                        // refresh.
                        expressionEditor.ForceUpdate();
                    }
                        break;
                }
            }
            catch (SolmetorNetworkException)
            {
                // Network exceptions are rethrown as is, so they are not wrapped twice by the
                // handler below.
                throw;
            }
            catch(Exception ex)
            {
                // Any other failure, including bad JSON or a null editor, reaches the caller as a
                // SolmetorNetworkException.
                throw new SolmetorNetworkException(ex);
            }
        }

        private static bool IncludeFillEdgeOption(SolmetorBeadInspectDefectClassification defectClass)
        {
            var include = false;
            var classificationId = defectClass.ClassificationId;
            if (classificationId == SolmetorBeadInspectDefectClassificationId.MissingFirstEdge || classificationId == SolmetorBeadInspectDefectClassificationId.MissingSecondEdge)
            {
                include = true;
            }
            return include;
        }

        private static bool IncludeUpdateOption(SolmetorBeadInspectDefectClassification defectClass, SolmetorBeadInspectDefectParameter parameter)
        {
            bool include = false;
            if (null != parameter)
            {
                switch (defectClass.ClassificationId)
                {
                    case SolmetorBeadInspectDefectClassificationId.UnderFill:
                    case SolmetorBeadInspectDefectClassificationId.TooNarrow:
                    case SolmetorBeadInspectDefectClassificationId.OverFill:
                    case SolmetorBeadInspectDefectClassificationId.TooWide:
                        // Size related defects offer an update only when the measured value is
                        // positive. A zero or negative value gives no update option.
                        include = (parameter.ActualValue > 0.0);
                        break;

                    case SolmetorBeadInspectDefectClassificationId.NoBeadPathFound:
                        include = false;
                        break;
                    default:
                        // Any other classification that has a parameter offers the update.
                        include = true;
                        break;
                }
            }

            return include;
        }

        private static string GetCellExpression(SolmetorInSight insight, SolmetorCellLocation cellLocation)
        {
            string expr = null;
            if (insight != null && insight.Results != null)
            {
                SolmetorCell cell = null;
                if (cellLocation == SolmetorCellLocation.PropertySheet)
                {
                    cell = insight.Results.PropertySheetCell;
                }
                else
                {
                    cell = insight.Results.Cells[cellLocation];
                }
                if (cell != null)
                {
                    expr = cell.GetExpression();
                }
            }

            return expr;
        }

        private string ResourcePath
        {
            get
            {
                // The property sheet uses a fixed path; any other cell puts its location text into
                // the path.
                return mCellLocation == SolmetorCellLocation.PropertySheet
                    ? "/job/app/sheet/getEditCellData/clearDefectArg"
                    : string.Format("/job/app/sheet/cells/{0}/tool/clearDefectArg", mCellLocation);
            }
        }

        private void SubscribeToEvents()
        {
            // Unsubscribing first ensures that repeated calls never add the handler twice.
            UnsubscribeFromEvents();
            if (mInSight != null)
            {
                // Only valid cells or the property sheet are tracked. For any other location the
                // expression stays at the value read in the constructor.
                if (mCellLocation.IsValid || mCellLocation == SolmetorCellLocation.PropertySheet)
                {
                    mInSight.GetInternalIsp().Expression += InSight_Expression;
                }
            }
        }

        private void UnsubscribeFromEvents()
        {
            if (mInSight != null)
            {
                mInSight.GetInternalIsp().Expression -= InSight_Expression;
            }
        }

        private void InSight_Expression(object sender, ExpressionEventArgs expressionEventArgs)
        {
            try
            {
                // Any failure while reading the event is ignored, and the previous expression is
                // kept.
                mCurrentExpression = expressionEventArgs.Expression.Expression;
            }
            catch(Exception)
            {
            }
        }
    }
}
