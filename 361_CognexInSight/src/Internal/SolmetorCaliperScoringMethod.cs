/*
 * Models one caliper scoring function as three low-side x points (X0, X1, XC) with two y levels,
 * plus a second high-side set that scoring reads only for the asymmetric edge-pair-difference
 * type. Initialize seeds type-specific bounds and default points. SetValidRegion then widens the
 * plot bounds to cover points lying outside them and records each added span in InvalidRegions.
 * The Type setter re-seeds bounds for the type changes it permits, and GetDirection derives the
 * curve's direction from the order of XC and X0, which IsValidScore uses to accept or reject
 * values in SetValue and IsWithinRanges. Serialize writes values through GetEquationValue,
 * dividing normalized types by the edge pair size, and Deserialize with the full constructor
 * multiplies them back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Cognex.InSight.Resources;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// The fixed Guid attribute gives this type a stable identity for COM interop; ICloneable is
    /// implemented through the copy constructor.
    /// </summary>
    [Guid("994AF413-5671-4565-BC2B-010EADC41A96")]
    public class SolmetorCaliperScoringMethod : ICloneable
    {
        /// <summary>
        /// Identifier passed in at construction and written as the second argument by Serialize; no
        /// scoring check reads it.
        /// </summary>
        private int _id;
        /// <summary>
        /// Current plot width; it starts equal to _regionSizeOriginal, but SetValidRegion
        /// recomputes it as MaxRegion - MinRegion + 1, so it grows when points fall outside the
        /// bounds.
        /// </summary>
        private int _regionSize;
        /// <summary>
        /// Edge pair width; normalized types scale their x values by it, and it sets the bounds of
        /// the two edge-pair-difference types.
        /// </summary>
        private int _edgePairSize;
        private EdgeMode _edgeMode;
        private CaliperScoringMethodType _type;
        /// <summary>
        /// Spans, as (start, end) pairs, that SetValidRegion added beyond the seeded bounds; it
        /// stays null until the first span is added, so readers of InvalidRegions must allow null.
        /// </summary>
        private List<KeyValuePair<float, float>> _invalidRegions;
        /// <summary>
        /// Low-side x points in pixels; GetDirection compares XCLow with X0Low, and IsValidScore
        /// expects X1Low to lie between them.
        /// </summary>
        public float X0Low;
        public float X1Low;
        public float XCLow;
        /// <summary>
        /// High-side x points; scoring and direction read them only when Type is
        /// EdgePairSizeDifferenceAsymmetric, and the Type setter copies them to or from the low
        /// side when entering or leaving that type.
        /// </summary>
        public float X0High;
        public float X1High;
        public float XCHigh;
        /// <summary>
        /// Y levels of the scoring curve; IsValidScore requires Y0 &gt;= Y1 with both inside
        /// YMin..YMax, and Initialize seeds 100 and 20 for each side.
        /// </summary>
        public float Y0Low;
        public float Y1Low;
        public float Y0High;
        public float Y1High;
        /// <summary>
        /// Bounds for every y value checked in IsValidScore; YMin defaults to 0 and YMax to 100,
        /// and the copy constructor does not copy them, so a clone starts from these defaults.
        /// </summary>
        public float YMin;
        public float YMax = 100f;
        /// <summary>
        /// Width fixed at construction (256 for Contrast); the Type setter restores _regionSize
        /// from it, IsPlotabled compares the edge pair against it, and SetValidRegion shifts
        /// Position points by half of it.
        /// </summary>
        private int _regionSizeOriginal;
        /// <summary>
        /// The *Valid fields keep the bounds as seeded, before any widening, and IsWithinRanges
        /// checks against them; _maxRegion, _minRegion and _midPoint are the possibly widened
        /// bounds that SetValue checks against.
        /// </summary>
        private float _maxRegionValid;
        private float _maxRegion;
        /// <summary>
        /// Set from IsPlotabled in the two seeding constructors and copied by the copy constructor;
        /// the Type setter does not recompute it.
        /// </summary>
        private bool _unPlotableRegion = false;

        private float _minRegionValid;
        private float _minRegion;
        private float _midPointValid;
        private float _midPoint;
        public int Id { get { return _id; } set { _id = value; } }
        public int RegionSize
        {
            get
            {
                return _regionSize;
            }
        }
        public int EdgePairSize
        {
            get
            {
                return _edgePairSize;
            }
        }
        public EdgeMode EdgeMode
        {
            get
            {
                return _edgeMode;
            }
        }
        /// <summary>
        /// Changing type re-seeds bounds only for the transitions handled below; assigning the
        /// current type again does nothing, and any other change throws ArgumentException before
        /// any field is modified.
        /// </summary>
        public CaliperScoringMethodType Type
        {
            get
            {
                return _type;
            }
            set
            {
                if (value != _type)
                {
                    // Single section types
                    if ((value == CaliperScoringMethodType.FullRegionPositionNormalized ||
                        value == CaliperScoringMethodType.FullRegionPosition) &&
                        (_type == CaliperScoringMethodType.PositionNormalized ||
                        _type == CaliperScoringMethodType.Position))
                    {
                        // Centred position type to full-region type: bounds return to 0..width-1
                        // and the midpoint drops to 0, while the x points keep their values and
                        // SetValidRegion widens the bounds if they now fall outside.
                        _regionSize = _regionSizeOriginal;

                        _maxRegion = _maxRegionValid = _regionSize - 1;
                        _minRegion = _minRegionValid = 0;
                        _midPoint = _minRegion;

                        _type = value;

                        SetValidRegion();
                    }
                    else if ((_type == CaliperScoringMethodType.FullRegionPositionNormalized ||
                        _type == CaliperScoringMethodType.FullRegionPosition) &&
                        (value == CaliperScoringMethodType.PositionNormalized ||
                        value == CaliperScoringMethodType.Position))
                    {
                        // Reverse move: the midpoint returns to half the width by integer
                        // division, e.g. width 101 gives 50, which IsValidScore compares against
                        // for position types.
                        _regionSize = _regionSizeOriginal;

                        _maxRegion = _maxRegionValid = _regionSize - 1;
                        _minRegion = _minRegionValid = 0;
                        _midPoint = _midPointValid = _regionSize / 2;


                        _type = value;

                        SetValidRegion();
                    }
                    else if ((_type == CaliperScoringMethodType.FullRegionPositionNormalized &&
                        value == CaliperScoringMethodType.FullRegionPosition) ||
                       (_type == CaliperScoringMethodType.FullRegionPosition &&
                        value == CaliperScoringMethodType.FullRegionPositionNormalized))
                    {
                        // Switching between the plain and normalized variants keeps the x points
                        // in pixels and only resets the bounds; in this class the variants differ
                        // only in how GetEquationValue and the full constructor scale x values.
                        _type = value;

                        _regionSize = _regionSizeOriginal;
                        _maxRegion = _maxRegionValid = _regionSize - 1;
                        _minRegion = _minRegionValid = 0;
                        _midPoint = _minRegion;

                        SetValidRegion();
                    }
                    else if ((_type == CaliperScoringMethodType.Position &&
                        value == CaliperScoringMethodType.PositionNormalized) ||
                       (_type == CaliperScoringMethodType.PositionNormalized &&
                        value == CaliperScoringMethodType.Position))
                    {
                        // Same reset for the Position pair, with the midpoint at half the width.
                        _type = value;

                        _regionSize = _regionSizeOriginal;
                        _maxRegion = _maxRegionValid = _regionSize - 1;
                        _minRegion = _minRegionValid = 0;
                        _midPoint = _midPointValid = _regionSize / 2;

                        SetValidRegion();
                    }
                    // A B section types
                    else if ((_type == CaliperScoringMethodType.EdgePairSizeDifference) &&
                        (value == CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric))
                    {
                        // Read before any field changes, while Type is still
                        // EdgePairSizeDifference, so it comes from XCLow against X0Low.
                        ScoringMethodDirection currentDirection = GetDirection();
                        _regionSize = _regionSizeOriginal;
                        // Asymmetric bounds straddle zero: e.g. width 100 and edge pair 20 give
                        // min -20, max 80 and midpoint 0.
                        _maxRegion = _maxRegionValid = _regionSize - _edgePairSize;
                        _minRegion = _minRegionValid = -_edgePairSize;
                        _midPoint = _midPointValid = 0;

                        // The high side inherits the old low points, so GetDirection, which reads
                        // the high side once the type is asymmetric, reports the same direction as
                        // before.
                        X0High = X0Low;
                        X1High = X1Low;
                        XCHigh = XCLow;

                        // A negative high-side y is replaced by the matching low-side value;
                        // non-negative ones are kept.
                        if (Y1High < 0)
                        {
                            Y1High = Y1Low;
                        }

                        if (Y0High < 0)
                        {
                            Y0High = Y0Low;
                        }

                        // New low points spread over the negative span in the order that matches
                        // the direction: with min -20, LowMiddleCutOff gives X0 -16, X1 -12, XC
                        // -4, and the other direction gives X0 -4, X1 -12, XC -16, each meeting
                        // the low-side ordering IsValidScore expects.
                        if (currentDirection == ScoringMethodDirection.LowMiddleCutOff)
                        {
                            X0Low = (float)System.Math.Round(_minRegion * 0.80, 0);
                            X1Low = (float)System.Math.Round(_minRegion * 0.60, 0);
                            XCLow = (float)System.Math.Round(_minRegion * 0.20, 0);
                        }
                        else
                        {
                            X0Low = (float)System.Math.Round(_minRegion * 0.20, 0);
                            X1Low = (float)System.Math.Round(_minRegion * 0.60, 0);
                            XCLow = (float)System.Math.Round(_minRegion * 0.80, 0);
                        }

                        // _type is assigned only after the points are rebuilt, so SetValidRegion
                        // and its GetDirection call see the asymmetric type.
                        _type = value;
                        SetValidRegion();
                    }
                    else if (((value == CaliperScoringMethodType.EdgePairSizeDifference) &&
                        (_type == CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric)))
                    {
                        // Back to the symmetric difference type: the span becomes 0..|edge pair -
                        // width|, e.g. edge 20 and width 100 give 0..80, and the high points are
                        // copied back to the low side so the direction is kept.
                        _regionSize = _regionSizeOriginal;
                        _maxRegion = _maxRegionValid = Math.Abs(_edgePairSize - _regionSize);
                        _minRegion = _minRegionValid = 0;
                        _midPoint = _midPointValid = 0;

                        X0Low = X0High;
                        X1Low = X1High;
                        XCLow = XCHigh;

                        _type = value;
                        SetValidRegion();
                    }
                    else if ((value == CaliperScoringMethodType.EdgePairSizeDifference) &&
                             (_type == CaliperScoringMethodType.EdgePairSize) ||
                             (_type == CaliperScoringMethodType.EdgePairSizeDifference) &&
                             (value == CaliperScoringMethodType.EdgePairSize) ||
                             (_type == CaliperScoringMethodType.None))
                    {
                        _type = value;

                        SetValidRegion();
                    }
                    else
                    {
                        throw new ArgumentException();
                    }
                }
            }
        }
        /// <summary>
        /// The getter returns the internal list itself, so ClearInvalidRegions and later
        /// SetValidRegion calls change what a caller holds; the setter stores the given reference.
        /// </summary>
        public List<KeyValuePair<float, float>> InvalidRegions
        {
            get { return _invalidRegions; }
            set { _invalidRegions = value; }
        }
        public bool UnPlottable
        {
            get { return _unPlotableRegion; }
            set { _unPlotableRegion = value; }
        }
        /// <summary>
        /// The possibly widened upper bound from SetValidRegion; together with MinRegion and
        /// MidPoint it is what SetValue validates against.
        /// </summary>
        public float MaxRegion
        {
            get
            {
                return _maxRegion;
            }
        }
        /// <summary>
        /// Besides being exposed, this property is read directly by the asymmetric HighOuterCutOff
        /// test in IsValidScore, whatever bounds the caller passes there.
        /// </summary>
        public float MinRegion
        {
            get
            {
                return _minRegion;
            }
        }
        public float MidPoint
        {
            get { return _midPoint; }
        }

        /// <summary>
        /// Names the ten adjustable values for SetValue and GetEquationValue; the h members address
        /// the high-side fields.
        /// </summary>
        [Guid("46C1C069-464D-412A-A04C-6DE899F6287C")]
        public enum ScoringMethodParameter
        {
            Xc,
            X1,
            X0,
            Xch,
            X1h,
            X0h,
            Y0,
            Y1,
            Y0h,
            Y1h
        }

        /// <summary>
        /// Seeds default points for the type; unlike the full constructor it does not run
        /// SetValidRegion, so InvalidRegions stays null and the bounds are the seeded ones.
        /// </summary>
        public SolmetorCaliperScoringMethod(CaliperScoringMethodType type, int id, int regionWidth, int edgeWidth, EdgeMode mode)
        {
            Initialize(type, id, regionWidth, edgeWidth, mode);
            _unPlotableRegion = !IsPlotabled();
        }

        /// <summary>
        /// Copies every scoring field, but the spans go into a fresh list through AddInvalidRegion,
        /// so changes to the clone's spans do not reach the source; YMin and YMax are not copied.
        /// </summary>
        public SolmetorCaliperScoringMethod(SolmetorCaliperScoringMethod mtd)
        {
            _id = mtd.Id;
            // Assigns _type directly, bypassing the Type setter's transition checks and
            // re-seeding.
            _type = mtd.Type;
            _regionSize = mtd.RegionSize;
            _regionSizeOriginal = mtd._regionSizeOriginal;
            _edgePairSize = mtd.EdgePairSize;
            _edgeMode = mtd.EdgeMode;

            _minRegion = mtd._minRegion;
            _maxRegion = mtd._maxRegion;
            _midPoint = mtd._midPoint;

            _maxRegionValid = mtd._maxRegionValid;
            _minRegionValid = mtd._minRegionValid;
            _midPointValid = mtd._midPointValid;

            _unPlotableRegion = mtd._unPlotableRegion;

            if (mtd.InvalidRegions != null)
            {
                AddInvalidRegion(mtd.InvalidRegions);
            }

            X0Low = mtd.X0Low;
            X1Low = mtd.X1Low;
            XCLow = mtd.XCLow;

            X0High = mtd.X0High;
            X1High = mtd.X1High;
            XCHigh = mtd.XCHigh;

            Y0Low = mtd.Y0Low;
            Y1Low = mtd.Y1Low;
            Y0High = mtd.Y0High;
            Y1High = mtd.Y1High;
        }


        /// <summary>
        /// edgeWidth comes before regionWidth here, the reverse of Initialize and the first
        /// constructor, and Deserialize passes them in this order. For normalized types the x
        /// values arrive as fractions of the edge pair size and are converted to pixels.
        /// </summary>
        public SolmetorCaliperScoringMethod(CaliperScoringMethodType type, int id, int edgeWidth, int regionWidth, EdgeMode mode, float xc, float x0, float x1, float y0, float y1, float xch, float x0h, float x1h, float y0h, float y1h)
        {
            Initialize(type, id, regionWidth, edgeWidth, mode);

            // Y values replace the 100/20 defaults from Initialize and are stored unscaled for
            // every type.
            Y0Low = y0;
            Y1Low = y1;
            Y0High = y0h;
            Y1High = y1h;

            // Computed before the x points are set; it depends only on type and sizes.
            _unPlotableRegion = !IsPlotabled();

            // Straddle keeps the zero x points left by Initialize and skips SetValidRegion, whose
            // GetDirection call throws for Straddle.
            if (Type != CaliperScoringMethodType.Straddle)
            {
                switch (Type)
                {
                    // Unnormalized types take the x values as pixels directly.
                    case CaliperScoringMethodType.Position:
                    case CaliperScoringMethodType.Contrast:
                    case CaliperScoringMethodType.FullRegionPosition:
                        {
                            X0Low = x0;
                            X1Low = x1;
                            XCLow = xc;
                            break;
                        }
                    // Normalized types multiply by the edge pair width and round to one decimal,
                    // e.g. x0 0.25 with edge width 20 gives 5.0; GetEquationValue divides by the
                    // same width to recover 0.25.
                    case CaliperScoringMethodType.EdgePairSize:
                    case CaliperScoringMethodType.PositionNormalized:
                    case CaliperScoringMethodType.FullRegionPositionNormalized:
                        {
                            X0Low = (float)Math.Round((x0 * edgeWidth), 1);
                            X1Low = (float)Math.Round((x1 * edgeWidth), 1);
                            XCLow = (float)Math.Round((xc * edgeWidth), 1);
                            break;
                        }
                    // The asymmetric type converts both sides the same way; every other type
                    // ignores the high-side arguments.
                    case CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric:
                        {
                            X0High = (float)Math.Round((x0h * EdgePairSize), 1);
                            X1High = (float)Math.Round((x1h * EdgePairSize), 1);
                            XCHigh = (float)Math.Round((xch * EdgePairSize), 1);

                            X0Low = (float)Math.Round((x0 * EdgePairSize), 1);
                            X1Low = (float)Math.Round((x1 * EdgePairSize), 1);
                            XCLow = (float)Math.Round((xc * EdgePairSize), 1);
                            break;
                        }
                    case CaliperScoringMethodType.EdgePairSizeDifference:
                        {
                            X0Low = (float)Math.Round((x0 * (float)EdgePairSize), 1);
                            X1Low = (float)Math.Round((x1 * (float)EdgePairSize), 1);
                            XCLow = (float)Math.Round((xc * (float)EdgePairSize), 1);
                            break;
                        }
                }
                // Widens the bounds to cover the loaded points and records the added spans.
                SetValidRegion();
            }
        }

        /// <summary>
        /// Picks a display resource string from the type and the current direction; the two
        /// edge-pair-difference types embed the edge pair size through String.Format, Straddle
        /// needs no direction, and None or unknown types give an empty string.
        /// </summary>
        public string GetName()
        {
            switch (Type)
            {
                case CaliperScoringMethodType.Position:
                    if (GetDirection() == ScoringMethodDirection.LowMiddleCutOff)
                    {
                        return Resources.InSight.CaliperPositionEitherSideOfTheRegion;
                    }
                    else
                    {
                        return Resources.InSight.CaliperPositionInRegionCenter;
                    }
                case CaliperScoringMethodType.PositionNormalized:
                    if (GetDirection() == ScoringMethodDirection.LowMiddleCutOff)
                    {
                        return Resources.InSight.CaliperPositionEitherSideOfTheRegionNormalized;
                    }
                    else
                    {
                        return Resources.InSight.CaliperPositionInRegionCenterNormalized;
                    }
                case CaliperScoringMethodType.Contrast:
                    if (GetDirection() == ScoringMethodDirection.LowMiddleCutOff)
                    {
                        return Resources.InSight.CaliperHighContrast;
                    }
                    else
                    {
                        return Resources.InSight.CaliperLowContrast;
                    }
                case CaliperScoringMethodType.EdgePairSize:

                    if (GetDirection() == ScoringMethodDirection.LowMiddleCutOff)
                    {
                        return Resources.InSight.CaliperLargerSizes;
                    }
                    else
                    {
                        return Resources.InSight.CaliperSmallerSizes;
                    }
                case CaliperScoringMethodType.FullRegionPosition:

                    if (GetDirection() == ScoringMethodDirection.LowMiddleCutOff)
                    {
                        return Resources.InSight.CaliperPositionRightSide;
                    }
                    else
                    {
                        return Resources.InSight.CaliperPositionLeftSide;
                    }
                case CaliperScoringMethodType.FullRegionPositionNormalized:

                    if (GetDirection() == ScoringMethodDirection.LowMiddleCutOff)
                    {
                        return Resources.InSight.CaliperPositionRightSideNormalized;
                    }
                    else
                    {
                        return Resources.InSight.CaliperPositionLeftSideNormalized;
                    }
                case CaliperScoringMethodType.EdgePairSizeDifference:

                    if (GetDirection() == ScoringMethodDirection.LowMiddleCutOff)
                    {
                        return String.Format(Resources.InSight.CaliperSizesFurthestFromPixels, _edgePairSize);
                    }
                    else
                    {
                        return String.Format(Resources.InSight.CaliperSizesClosestToPixels, _edgePairSize);
                    }
                case CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric:
                    if (GetDirection() == ScoringMethodDirection.LowMiddleCutOff)
                    {
                        return String.Format(Resources.InSight.CaliperSizesFurthestFromPixels, _edgePairSize);
                    }
                    else
                    {
                        return String.Format(Resources.InSight.CaliperSizesClosestToPixels, _edgePairSize);
                    }
                case CaliperScoringMethodType.Straddle:

                    return Resources.InSight.CaliperStraddle;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Direction is read purely from point order: XC above X0 means HighOuterCutOff, otherwise,
        /// equality included, LowMiddleCutOff; the asymmetric type judges its high side instead.
        /// Example: XCLow 40 and X0Low 10 give HighOuterCutOff.
        /// </summary>
        public ScoringMethodDirection GetDirection()
        {
            if (Type != CaliperScoringMethodType.Straddle)
            {
                if (Type != CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric)
                {
                    if (XCLow > X0Low)
                    {
                        return ScoringMethodDirection.HighOuterCutOff;
                    }
                    else
                    {
                        return ScoringMethodDirection.LowMiddleCutOff;
                    }
                }
                else
                {
                    if (XCHigh > X0High)
                    {
                        return ScoringMethodDirection.HighOuterCutOff;
                    }
                    else
                    {
                        return ScoringMethodDirection.LowMiddleCutOff;
                    }
                }
            }
            else
            {
                // Straddle has no direction, so every caller reaching this with Straddle gets
                // ArgumentException.
                throw new ArgumentException("Type");
            }
        }

        /// <summary>
        /// Reverses the curve by swapping XC and X0 on each side in use, returning true only when a
        /// swap happened; asking for the current direction returns false.
        /// </summary>
        public bool SetDirection(ScoringMethodDirection direction)
        {
            float tmp;

            if (Type != CaliperScoringMethodType.Straddle)
            {
                // If X1 coincides with one end it is first moved to the other end, so after the
                // swap it sits on the same role: XC 10, X0 2, X1 10 becomes X1 2, and the swap
                // gives XC 2, X0 10 with X1 still equal to XC. This step runs before the direction
                // check, so it also applies when false is returned.
                if (X1Low == XCLow)
                {
                    X1Low = X0Low;
                }
                else if (X1Low == X0Low)
                {
                    X1Low = XCLow;
                }

                // X1 does not affect this comparison, since GetDirection looks only at XC and X0.
                if (direction != GetDirection())
                {
                    switch (Type)
                    {
                        case CaliperScoringMethodType.EdgePairSizeDifference:
                        case CaliperScoringMethodType.EdgePairSize:
                        case CaliperScoringMethodType.PositionNormalized:
                        case CaliperScoringMethodType.Position:
                        case CaliperScoringMethodType.Contrast:
                        case CaliperScoringMethodType.FullRegionPositionNormalized:
                        case CaliperScoringMethodType.FullRegionPosition:
                            {
                                tmp = XCLow;
                                XCLow = X0Low;
                                X0Low = tmp;
                                break;
                            }
                        case CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric:
                            {
                                // The high side gets the same X1 adjustment and swap, so both
                                // sides flip together.
                                if (X1High == XCHigh)
                                {
                                    X1High = X0High;
                                }
                                else if (X1High == X0High)
                                {
                                    X1High = XCHigh;
                                }

                                tmp = XCLow;
                                XCLow = X0Low;
                                X0Low = tmp;

                                tmp = XCHigh;
                                XCHigh = X0High;
                                X0High = tmp;
                                break;
                            }
                    }

                    return true;
                }
            }
            else
            {
                throw new ArgumentException("Straddle doesn\'t have a direction");
            }
            return false;
        }

        /// <summary>
        /// Checks the full point set with one value replaced and stores the value only if
        /// IsValidScore accepts it, returning whether it did. The check uses the current, possibly
        /// widened bounds and the direction of the stored points, so for scored types a value that
        /// would put XC on the other side of X0 is rejected and SetDirection is the way to flip.
        /// SetValidRegion is not re-run, so bounds and InvalidRegions stay as they were.
        /// </summary>
        public bool SetValue(ScoringMethodParameter valType, float value)
        {
            bool retVal = false;
            switch (valType)
            {
                case ScoringMethodParameter.Xc:

                    if (IsValidScore(value, X0Low, X1Low, Y0Low, Y1Low, XCHigh, X0High, X1High, Y0High, Y1High, _maxRegion, _minRegion, _midPoint))
                    {
                        XCLow = value;
                        retVal = true;
                    }

                    break;
                case ScoringMethodParameter.X0:

                    if (IsValidScore(XCLow, value, X1Low, Y0Low, Y1Low, XCHigh, X0High, X1High, Y0High, Y1High, _maxRegion, _minRegion, _midPoint))
                    {
                        X0Low = value;
                        retVal = true;
                    }

                    break;
                case ScoringMethodParameter.X1:

                    if (IsValidScore(XCLow, X0Low, value, Y0Low, Y1Low, XCHigh, X0High, X1High, Y0High, Y1High, _maxRegion, _minRegion, _midPoint))
                    {
                        X1Low = value;
                        retVal = true;
                    }

                    break;
                case ScoringMethodParameter.Y0:

                    if (IsValidScore(XCLow, X0Low, X1Low, value, Y1Low, XCHigh, X0High, X1High, Y0High, Y1High, _maxRegion, _minRegion, _midPoint))
                    {
                        Y0Low = value;
                        retVal = true;
                    }

                    break;
                case ScoringMethodParameter.Y1:

                    if (IsValidScore(XCLow, X0Low, X1Low, Y0Low, value, XCHigh, X0High, X1High, Y0High, Y1High, _maxRegion, _minRegion, _midPoint))
                    {
                        Y1Low = value;
                        retVal = true;
                    }

                    break;
                case ScoringMethodParameter.Xch:

                    if (IsValidScore(XCLow, X0Low, X1Low, Y0Low, Y1Low, value, X0High, X1High, Y0High, Y1High, _maxRegion, _minRegion, _midPoint))
                    {
                        XCHigh = value;
                        retVal = true;
                    }

                    break;
                case ScoringMethodParameter.X0h:

                    if (IsValidScore(XCLow, X0Low, X1Low, Y0Low, Y1Low, XCHigh, value, X1High, Y0High, Y1High, _maxRegion, _minRegion, _midPoint))
                    {
                        X0High = value;
                        retVal = true;
                    }

                    break;
                case ScoringMethodParameter.X1h:

                    if (IsValidScore(XCLow, X0Low, X1Low, Y0Low, Y1Low, XCHigh, X0High, value, Y0High, Y1High, _maxRegion, _minRegion, _midPoint))
                    {
                        X1High = value;
                        retVal = true;
                    }

                    break;
                case ScoringMethodParameter.Y0h:

                    if (IsValidScore(XCLow, X0Low, X1Low, Y0Low, Y1Low, XCHigh, X0High, X1High, value, Y1High, _maxRegion, _minRegion, _midPoint))
                    {
                        Y0High = value;
                        retVal = true;
                    }

                    break;
                case ScoringMethodParameter.Y1h:

                    if (IsValidScore(XCLow, X0Low, X1Low, Y0Low, Y1Low, XCHigh, X0High, X1High, Y0High, value, _maxRegion, _minRegion, _midPoint))
                    {
                        Y1High = value;
                        retVal = true;
                    }

                    break;
                // An unknown parameter leaves everything unchanged and returns false.
                default:
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Returns values in serialized units: pixels for Position, Contrast and
        /// FullRegionPosition, fractions of EdgePairSize for the other scored types, rounded to
        /// four decimals. Y values are returned unscaled.
        /// </summary>
        public float GetEquationValue(ScoringMethodParameter valType)
        {
            // -1 is the result for every unmatched combination, such as any x value for Straddle
            // or a high-side x for a non-asymmetric type, and Serialize writes it out unchanged.
            float retVal = -1;
            switch (valType)
            {
                case ScoringMethodParameter.Xc:
                    switch (Type)
                    {
                        case CaliperScoringMethodType.Position:
                        case CaliperScoringMethodType.Contrast:
                        case CaliperScoringMethodType.FullRegionPosition:
                            {
                                retVal = XCLow;
                                break;
                            }
                        case CaliperScoringMethodType.EdgePairSizeDifference:
                        case CaliperScoringMethodType.EdgePairSize:
                        case CaliperScoringMethodType.PositionNormalized:
                        case CaliperScoringMethodType.FullRegionPositionNormalized:
                        case CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric:
                            {
                                // Float division, so an EdgePairSize of zero gives infinity or NaN
                                // rather than an exception; e.g. XCLow 10 with EdgePairSize 20
                                // gives 0.5.
                                retVal = ((float)XCLow) / ((float)EdgePairSize);
                                break;
                            }
                    }
                    break;
                case ScoringMethodParameter.X0:
                    switch (Type)
                    {
                        case CaliperScoringMethodType.Position:
                        case CaliperScoringMethodType.Contrast:
                        case CaliperScoringMethodType.FullRegionPosition:
                            {
                                retVal = X0Low;
                                break;
                            }
                        case CaliperScoringMethodType.EdgePairSizeDifference:
                        case CaliperScoringMethodType.EdgePairSize:
                        case CaliperScoringMethodType.PositionNormalized:
                        case CaliperScoringMethodType.FullRegionPositionNormalized:
                        case CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric:
                            {
                                retVal = ((float)X0Low) / ((float)EdgePairSize);
                                break;
                            }
                    }
                    break;
                case ScoringMethodParameter.X1:
                    switch (Type)
                    {
                        case CaliperScoringMethodType.Position:
                        case CaliperScoringMethodType.Contrast:
                        case CaliperScoringMethodType.FullRegionPosition:
                            {
                                retVal = X1Low;
                                break;
                            }
                        case CaliperScoringMethodType.EdgePairSizeDifference:
                        case CaliperScoringMethodType.EdgePairSize:
                        case CaliperScoringMethodType.PositionNormalized:
                        case CaliperScoringMethodType.FullRegionPositionNormalized:
                        case CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric:
                            {
                                retVal = ((float)X1Low) / ((float)EdgePairSize);
                                break;
                            }
                    }
                    break;
                case ScoringMethodParameter.Y0:

                    retVal = Y0Low;
                    break;

                case ScoringMethodParameter.Y1:

                    retVal = Y1Low;
                    break;

                case ScoringMethodParameter.Xch:

                    if (Type == CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric)
                    {
                        retVal = (float)(XCHigh / EdgePairSize);
                    }
                    break;

                case ScoringMethodParameter.X0h:
                    if (Type == CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric)
                    {
                        retVal = (float)(X0High / EdgePairSize);
                    }
                    break;

                case ScoringMethodParameter.X1h:

                    if (Type == CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric)
                    {
                        retVal = (float)(X1High / EdgePairSize);
                    }
                    break;

                case ScoringMethodParameter.Y0h:

                    retVal = Y0High;
                    break;

                case ScoringMethodParameter.Y1h:

                    retVal = Y1High;
                    break;
                default:
                    break;
            }

            // Rounding happens after scaling, e.g. 7 / 30 = 0.233333 becomes 0.2333.
            return (float)Math.Round(retVal, 4);
        }

        /// <summary>
        /// Straddle and Contrast always count as plottable; other types are plottable only when the
        /// edge pair is no wider than the original region, so edge 120 on width 100 is not.
        /// </summary>
        private bool IsPlotabled()
        {
            if ((Type == CaliperScoringMethodType.Straddle) ||
                (Type == CaliperScoringMethodType.Contrast))
            {
                return true;
            }
            return _edgePairSize <= _regionSizeOriginal;
        }
        /// <summary>
        /// Unlike SetValue, checks against the seeded *Valid bounds, so points that SetValue
        /// accepted after SetValidRegion widened the bounds can still fail here.
        /// </summary>
        public bool IsWithinRanges()
        {
            return IsValidScore(XCLow, X0Low, X1Low, Y0Low, Y1Low, XCHigh, X0High, X1High, Y0High, Y1High, _maxRegionValid, _minRegionValid, _midPointValid);
        }
        /// <summary>
        /// Checks the stored edge mode against the current type.
        /// </summary>
        public bool IsValidEdgeMode()
        {
            return IsValidEdgeMode(this.EdgeMode);
        }
        /// <summary>
        /// Rebuilds InvalidRegions from scratch and widens MinRegion and MaxRegion so the outermost
        /// points fit, then recomputes _regionSize from the new span. It reads the current
        /// direction, so it has to run after the type and points are final, and it does not reset
        /// the bounds itself; the Type setter does that first.
        /// </summary>
        private void SetValidRegion()
        {
            ClearInvalidRegions();

            // With LowMiddleCutOff XC <= X0, so XC is tested against the lower end and X0 against
            // the upper.
            if (GetDirection() == ScoringMethodDirection.LowMiddleCutOff)
            {
                switch (Type)
                {
                    case CaliperScoringMethodType.PositionNormalized:
                    case CaliperScoringMethodType.Position:
                        // A negative XC moves all three points right by half the original width,
                        // rounded up: width 101 adds 51, so -10 becomes 41.
                        if (XCLow < 0)
                        {
                            XCLow = XCLow + (float)Math.Ceiling(((float)_regionSizeOriginal / 2));
                            X0Low = X0Low + (float)Math.Ceiling(((float)_regionSizeOriginal / 2));
                            X1Low = X1Low + (float)Math.Ceiling(((float)_regionSizeOriginal / 2));
                        }

                        // If X0 passes half the current width, both ends grow by the overshoot:
                        // width 100 with X0 60 gives op 10, spans (99,109) and (-10,0), max 110,
                        // min -10, and _regionSize becomes 121.
                        if (X0Low > _regionSize / 2)
                        {
                            float op = X0Low - _regionSize / 2;
                            AddInvalidRegion(_maxRegion, _maxRegion + op);
                            AddInvalidRegion(-op, _minRegion);
                            _maxRegion += op + 1;
                            _minRegion -= op;
                        }
                        break;
                    case CaliperScoringMethodType.EdgePairSizeDifference:
                    case CaliperScoringMethodType.EdgePairSize:
                    case CaliperScoringMethodType.Contrast:
                    case CaliperScoringMethodType.FullRegionPositionNormalized:
                    case CaliperScoringMethodType.FullRegionPosition:
                    default:
                        {
                            // For the other types a negative XC pulls the lower bound down to it,
                            // and an X0 beyond the upper bound pushes that bound out, each
                            // extension recorded as a span; e.g. FullRegionPosition on width 100
                            // (max 99) with X0 130 adds (99,130) and max 130.
                            if (XCLow < 0)
                            {
                                AddInvalidRegion(XCLow, 0);
                                _minRegion = XCLow;
                            }

                            if (X0Low > _maxRegion)
                            {
                                AddInvalidRegion(_maxRegion, X0Low);
                                _maxRegion = X0Low;
                            }
                            break;
                        }
                    case CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric:
                        {
                            // Asymmetric with LowMiddleCutOff: the outermost points are X0High on
                            // the right and X0Low on the left.
                            if (X0High > _maxRegion)
                            {
                                AddInvalidRegion(_maxRegion, X0High);
                                _maxRegion = X0High;
                            }

                            if (X0Low < _minRegion)
                            {
                                AddInvalidRegion(X0Low, _minRegion);
                                _minRegion = X0Low;
                            }
                            break;
                        }
                }
            }
            else
            {
                switch (Type)
                {
                    case CaliperScoringMethodType.PositionNormalized:
                    case CaliperScoringMethodType.Position:
                        // Mirror of the branch above: X0 is now the lowest point, so a negative X0
                        // triggers the shift and XC is compared with half the width.
                        if (X0Low < 0)
                        {
                            XCLow = XCLow + (float)Math.Ceiling(((float)_regionSizeOriginal / 2));
                            X0Low = X0Low + (float)Math.Ceiling(((float)_regionSizeOriginal / 2));
                            X1Low = X1Low + (float)Math.Ceiling(((float)_regionSizeOriginal / 2));
                        }

                        if (XCLow > _regionSize / 2)
                        {
                            float op = XCLow - (_regionSize / 2);
                            AddInvalidRegion(_maxRegion, _maxRegion + op);
                            AddInvalidRegion(-op, _minRegion);

                            _maxRegion += op + 1;
                            _minRegion -= op;
                        }
                        break;
                    case CaliperScoringMethodType.EdgePairSizeDifference:
                    case CaliperScoringMethodType.EdgePairSize:
                    case CaliperScoringMethodType.Contrast:
                    case CaliperScoringMethodType.FullRegionPositionNormalized:
                    case CaliperScoringMethodType.FullRegionPosition:
                    default:
                        {
                            // Same extension with the roles swapped: X0 for the lower bound and XC
                            // for the upper.
                            if (X0Low < 0)
                            {
                                AddInvalidRegion(X0Low, 0);
                                _minRegion = X0Low;
                            }

                            if (XCLow > _maxRegion)
                            {
                                AddInvalidRegion(_maxRegion, XCLow);
                                _maxRegion = XCLow;
                            }
                            break;
                        }
                    case CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric:
                        {
                            // Asymmetric with HighOuterCutOff: XCLow is the leftmost low-side
                            // point and XCHigh the rightmost high-side point.
                            if (XCLow < _minRegion)
                            {
                                AddInvalidRegion(_minRegion, XCLow);
                                _minRegion = XCLow;
                            }

                            if (XCHigh > _maxRegion)
                            {
                                AddInvalidRegion(_maxRegion, XCHigh);
                                _maxRegion = XCHigh;
                            }
                            break;
                        }
                }
            }
            // Width is recomputed from the span, counting both ends, e.g. min -10 and max 110 give
            // 121.
            _regionSize = Convert.ToInt32(Math.Round(_maxRegion - _minRegion + 1, 0));
        }
        /// <summary>
        /// Position, Contrast and FullRegionPosition accept any edge mode; every other type,
        /// normalized variants included, requires EdgePair.
        /// </summary>
        private bool IsValidEdgeMode(EdgeMode mode)
        {
            switch (Type)
            {
                case CaliperScoringMethodType.Position:
                case CaliperScoringMethodType.Contrast:
                case CaliperScoringMethodType.FullRegionPosition:
                    {
                        return true;
                    }
                default:
                    {
                        return (mode == EdgeMode.EdgePair);
                    }
            }
        }


        /// <summary>
        /// Checks a whole candidate set rather than single values, so callers pass the stored
        /// values with one replaced. The required ordering follows the direction of the stored
        /// points, read through GetDirection, not that of the candidates, and Straddle accepts
        /// anything.
        /// </summary>
        private bool IsValidScore(float xc, float x0, float x1, float y0, float y1, float xch, float x0h, float x1h, float y0h, float y1h, float max, float min, float mid)
        {
            bool retVal = false;

            if (this.Type != CaliperScoringMethodType.Straddle)
            {
                ScoringMethodDirection ev = GetDirection();

                if (ev == ScoringMethodDirection.HighOuterCutOff)
                {
                    if (this.Type != CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric)
                    {
                        if (this.Type == CaliperScoringMethodType.Position || this.Type == CaliperScoringMethodType.PositionNormalized)
                        {
                            // HighOuterCutOff, position types: XC >= X1 >= X0, XC plus the lower
                            // bound may not pass the midpoint, X0 may not fall below the lower
                            // bound, and Y0 >= Y1 within YMin..YMax. Width 100 defaults XC 40, X1
                            // 30, X0 10 pass because 40 + 0 <= 50.
                            retVal = (((xc >= x1) && (x1 >= x0)) && ((xc + min <= mid) && (x0 >= min))) && ((y0 >= y1) && ((y0 <= YMax) && (y1 >= YMin)));
                        }
                        else
                        {
                            // Other types hold XC to max instead of the midpoint.
                            retVal = (((xc >= x1) && (x1 >= x0)) && ((xc <= max) && (x0 >= min))) && ((y0 >= y1) && ((y0 <= YMax) && (y1 >= YMin)));
                        }


                    }
                    else
                    {
                        // Asymmetric, HighOuterCutOff: the low side runs X0 >= X1 >= XC, the high
                        // side XCHigh >= X1High >= X0High up to max, X0High may not lie left of
                        // X0, and the high y pair sits at or below Y0 with Y0h >= Y1h. Width 100,
                        // edge 20 defaults (low -4, -12, -16; high 16, 48, 64) pass.
                        retVal = ((((((((((x0 >= x1) && (x1 >= xc)) && (xch >= x1h)) && (x1h >= x0h)) && (x0h >= x0)) && (xch <= max)) && (x0 >= MinRegion)) && (y0 >= y1)) && (y0 >= y0h)) && (y0h >= y1h)) && (((((y0 <= YMax) && (y1 >= YMin)) && (y0h <= YMax)) && (y1h >= YMin)));
                    }

                }
                else if (this.Type != CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric)
                {
                    if (Type == CaliperScoringMethodType.Position || Type == CaliperScoringMethodType.PositionNormalized)
                    {
                        // LowMiddleCutOff, position types: the order flips to X0 >= X1 >= XC, X0
                        // plus the lower bound is held to the midpoint, and XC must be
                        // non-negative.
                        retVal = ((((x0 >= x1) && (x1 >= xc)) && ((x0 + min <= mid) && (xc >= 0))) && ((y0 >= y1) && ((y0 <= YMax) && (y1 >= YMin))));
                    }
                    else
                    {
                        // Other types hold X0 to max; XC must still be at least zero.
                        retVal = (((x0 >= x1) && (x1 >= xc)) && ((x0 <= max) && (xc >= 0))) && ((y0 >= y1) && ((y0 <= YMax) && (y1 >= YMin)));
                    }
                }
                else
                {
                    // Asymmetric, LowMiddleCutOff: low side XC >= X1 >= X0 with XC at least min,
                    // high side X0High >= X1High >= XCHigh with X0High at most max, and XCHigh may
                    // not lie left of XC.
                    retVal = ((((((((((xc >= x1) && (x1 >= x0)) && (x0h >= x1h)) && (x1h >= xch)) && (x0h <= max)) && (xc >= min)) && (xch >= xc)) && (y0 >= y1)) && (y0 >= y0h)) && (y0h >= y1h)) && (((((y0 <= YMax) && (y1 >= YMin)) && (y0h <= YMax)) && (y1h >= YMin)));
                }
            }
            else
            {
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Sets type, id, sizes and mode, then seeds bounds and default points per type as
        /// fractions of the width or span; it neither widens the bounds nor touches InvalidRegions,
        /// and Contrast replaces the given width with 256.
        /// </summary>
        private void Initialize(CaliperScoringMethodType type, int id, int regionWidth, int edgeWidth, EdgeMode mode)
        {
            _type = type;
            Id = id;
            if (Type == CaliperScoringMethodType.Contrast)
            {
                regionWidth = 256;
            }

            _regionSize = _regionSizeOriginal = regionWidth;
            _edgePairSize = edgeWidth;
            _edgeMode = mode;

            // Y defaults apply to both sides for every type, including types that never read the
            // high side.
            Y0Low = 100;
            Y1Low = 20;
            Y0High = 100;
            Y1High = 20;

            switch (Type)
            {
                case CaliperScoringMethodType.PositionNormalized:
                case CaliperScoringMethodType.Position:
                    {
                        // Position types: width 100 gives bounds 0..99, midpoint 50 and points XC
                        // 40, X1 30, X0 10, so they start as HighOuterCutOff.
                        _maxRegion = _maxRegionValid = _regionSize - 1;
                        _minRegion = _minRegionValid = 0;
                        _midPoint = _midPointValid = this._regionSize / 2;

                        XCLow = (float)Math.Round(_midPoint * 0.80, 0);
                        X1Low = (float)Math.Round(_midPoint * 0.60, 0);
                        X0Low = (float)Math.Round(_midPoint * 0.20, 0);

                        break;
                    }
                case CaliperScoringMethodType.Contrast:
                    {
                        _maxRegion = _maxRegionValid = _regionSize - 1;
                        _minRegion = _minRegionValid = 0;
                        _midPoint = _minRegion;

                        // Contrast uses fixed points with XC below X0, so it starts as
                        // LowMiddleCutOff within 0..255.
                        XCLow = 32;
                        X1Low = 156;
                        X0Low = 208;

                        break;
                    }
                case CaliperScoringMethodType.FullRegionPositionNormalized:
                case CaliperScoringMethodType.FullRegionPosition:

                    {
                        _maxRegion = _maxRegionValid = _regionSize - 1;
                        _minRegion = _minRegionValid = 0;
                        _midPoint = _minRegion;

                        // Full-region types scale by the width with XC lowest, e.g. width 100
                        // gives XC 20, X1 60, X0 80 (LowMiddleCutOff).
                        XCLow = (float)Math.Round(regionWidth * 0.20, 0);
                        X1Low = (float)Math.Round(regionWidth * 0.60, 0);
                        X0Low = (float)Math.Round(regionWidth * 0.80, 0);
                        break;
                    }
                case CaliperScoringMethodType.EdgePairSize:
                    {
                        // The upper bound here is the width itself rather than width - 1, and XC
                        // starts highest: width 100 gives X0 20, X1 60, XC 80 (HighOuterCutOff).
                        _maxRegion = _maxRegionValid = _regionSize;
                        _minRegion = _minRegionValid = 0;
                        _midPoint = _minRegion;

                        X0Low = (float)Math.Round(regionWidth * 0.20, 0);
                        X1Low = (float)Math.Round(regionWidth * 0.60, 0);
                        XCLow = (float)Math.Round(regionWidth * 0.80, 0);
                        break;
                    }
                case CaliperScoringMethodType.EdgePairSizeDifference:
                    {
                        // Span is the absolute difference of edge width and region width, e.g. 20
                        // and 100 give 0..80 with XC 16, X1 48, X0 64 (LowMiddleCutOff).
                        _maxRegion = _maxRegionValid = Math.Abs(edgeWidth - _regionSize);
                        _minRegion = _minRegionValid = 0;
                        _midPoint = 0;

                        XCLow = (float)Math.Round(_maxRegion * 0.20, 0);
                        X1Low = (float)Math.Round(_maxRegion * 0.60, 0);
                        X0Low = (float)Math.Round(_maxRegion * 0.80, 0);
                        break;
                    }
                case CaliperScoringMethodType.EdgePairSizeDifferenceAsymmetric:
                    {
                        // Span runs from -edge to width - edge; low points take fractions of the
                        // negative end and high points of the positive end, e.g. width 100 and
                        // edge 20 give low X0 -4, X1 -12, XC -16 and high X0 16, X1 48, XC 64,
                        // which starts as HighOuterCutOff.
                        _maxRegion = _maxRegionValid = _regionSize - edgeWidth;
                        _minRegion = _minRegionValid = -edgeWidth;
                        _midPoint = 0;

                        X0Low = (float)Math.Round(_minRegion * 0.20, 0);
                        X1Low = (float)Math.Round(_minRegion * 0.60, 0);
                        XCLow = (float)Math.Round(_minRegion * 0.80, 0);

                        XCHigh = (float)Math.Round(_maxRegion * 0.80, 0);
                        X1High = (float)Math.Round(_maxRegion * 0.60, 0);
                        X0High = (float)Math.Round(_maxRegion * 0.20, 0);
                        break;
                    }
                // None, Straddle and any other type leave the bounds and x points at zero.
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Parses the eleven comma-separated values that follow the caliper index and id in
        /// Serialize's output: type, X0, X1, XC, the three high x values, then Y0, Y1, Y0h, Y1h.
        /// Any other count throws ArgumentException, a malformed number throws from Convert, and
        /// type None returns null.
        /// </summary>
        public static SolmetorCaliperScoringMethod Deserialize(string value, int id, int regionWidth, int edgeWidth, EdgeMode mode)
        {
            value = value.Trim();
            // Wrapping <String> tags are removed after the outer whitespace is trimmed and before
            // splitting on commas.
            value = value.Replace("<String>", string.Empty);
            value = value.Replace("</String>", string.Empty);
            string[] splitResult = value.Split(',');
            if (splitResult.Length != 11)
            {
                throw new ArgumentException();
            }
            CaliperScoringMethodType scoringMethodType = (CaliperScoringMethodType)Convert.ToInt32(splitResult[0]);
            if (scoringMethodType != CaliperScoringMethodType.None)
            {
                // Always expect to de-serialize with US culture format as that is how is was originally serialized.
                CultureInfo usCulture = new CultureInfo("en-US");
                IFormatProvider provider = usCulture;
                // Indices follow the serialized order, not the constructor's argument order: XC is
                // read from position 3 although the constructor takes it first.
                float xc = Convert.ToSingle(splitResult[3], provider);
                float x0 = Convert.ToSingle(splitResult[1], provider);
                float x1 = Convert.ToSingle(splitResult[2], provider);
                float y0 = Convert.ToSingle(splitResult[7], provider);
                float y1 = Convert.ToSingle(splitResult[8], provider);
                float xch = Convert.ToSingle(splitResult[6], provider);
                float x0h = Convert.ToSingle(splitResult[4], provider);
                float x1h = Convert.ToSingle(splitResult[5], provider);
                float y0h = Convert.ToSingle(splitResult[9], provider);
                float y1h = Convert.ToSingle(splitResult[10], provider);
                // Passes edgeWidth before regionWidth to match the full constructor; for
                // normalized types the values are still fractions and get scaled back to pixels
                // there.
                return new SolmetorCaliperScoringMethod(scoringMethodType, id, edgeWidth, regionWidth, mode, xc, x0, x1, y0, y1, xch, x0h, x1h, y0h, y1h);
            }
            return null;
        }


        /// <summary>
        /// Writes an AddScoringMethod call with the caliper index, id, numeric type and the ten
        /// values in X0, X1, XC, high x, y order, each from GetEquationValue; en-US formatting
        /// writes '.' as the decimal separator, the form Deserialize reads. Non-asymmetric types
        /// write -1 for the high x values, which the full constructor ignores when reading back.
        /// </summary>
        public string Serialize(string caliperIdx)
        {
            CultureInfo usCulture = new CultureInfo("en-US");
            return string.Format(usCulture, "AddScoringMethod({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12})",
                                             caliperIdx, _id, (int)Type, GetEquationValue(ScoringMethodParameter.X0), GetEquationValue(ScoringMethodParameter.X1),
                                             GetEquationValue(ScoringMethodParameter.Xc), GetEquationValue(ScoringMethodParameter.X0h), GetEquationValue(ScoringMethodParameter.X1h),
                                             GetEquationValue(ScoringMethodParameter.Xch), GetEquationValue(ScoringMethodParameter.Y0), GetEquationValue(ScoringMethodParameter.Y1),
                                             GetEquationValue(ScoringMethodParameter.Y0h), GetEquationValue(ScoringMethodParameter.Y1h));
        }

        /// <summary>
        /// Uses a fixed E1 caliper label, the enum name instead of its number and raw pixel values,
        /// so this text is not in the form Deserialize parses.
        /// </summary>
        public override string ToString()
        {
            CultureInfo usCulture = new CultureInfo("en-US");
            return string.Format(usCulture, "AddScoringMethod(E1,{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11})",
                                    Type.ToString(), _id, X0Low, X1Low, XCLow, X0High, X1High, XCHigh, Y0Low, Y1Low, Y0High, Y1High);

        }

        /// <summary>
        /// Creates the list on first use, so InvalidRegions stays null until a span is recorded.
        /// </summary>
        private void AddInvalidRegion(float x1, float x2)
        {
            if (_invalidRegions == null)
            {
                _invalidRegions = new List<KeyValuePair<float, float>>();
            }
            _invalidRegions.Add(new KeyValuePair<float, float>(x1, x2));
        }

        /// <summary>
        /// Appends the given pairs to this object's own list, which is how the copy constructor
        /// avoids sharing the source list.
        /// </summary>
        private void AddInvalidRegion(List<KeyValuePair<float, float>> regions)
        {
            if (_invalidRegions == null)
            {
                _invalidRegions = new List<KeyValuePair<float, float>>();
            }
            _invalidRegions.AddRange(regions);
        }

        /// <summary>
        /// Empties the list but keeps it, so after a first span InvalidRegions stays non-null,
        /// possibly empty.
        /// </summary>
        private void ClearInvalidRegions()
        {
            if (_invalidRegions != null)
            {
                _invalidRegions.Clear();
            }
        }

        /// <summary>
        /// Returns a new instance built by the copy constructor, typed as object as ICloneable
        /// requires.
        /// </summary>
        public object Clone()
        {
            return new SolmetorCaliperScoringMethod(this);
        }

        /// <summary>
        /// Maps an edge mode to its display resource string; any mode other than SingleEdge and
        /// EdgePair gives an empty string.
        /// </summary>
        public static string GetEdgeModeString(EdgeMode edgeMode)
        {
            string result = string.Empty;

            switch (edgeMode)
            {
                case EdgeMode.SingleEdge:
                    result = Resources.InSight.EdgeModeSingleEdge;
                    break;
                case EdgeMode.EdgePair:
                    result = Resources.InSight.EdgeModeEdgePair;
                    break;
            }
            return result;
        }
    }
}
