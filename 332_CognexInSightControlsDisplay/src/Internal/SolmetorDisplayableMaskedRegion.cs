/*
 * Presents a masked region for display and interactive editing: subregion 0 is a primary, possibly
 * bent, rectangle and each later subregion is a subtracted mask lying along the primary's center
 * line. Masks are handled as start and end offsets along that line; GetMaskRegionOffsets turns
 * mask geometry into offsets and UpdateMaskRegion turns offsets back into geometry. A primary
 * change first clones the graphic into mOriginalRegion, then UpdateMaskRegions re-lays the masks
 * from that clone, and the clone is then dropped. Nested handles and the keyboard Adjust method
 * move, resize, add and delete masks, tracking the selected mask by index and endpoint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.IO;

using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Serves as the menu item provider through GetCommands, and overrides painting, hit testing
    /// and keyboard adjustment so that the masks follow the primary.
    /// </summary>
    public class SolmetorDisplayableMaskedRegion : SolmetorEditableDisplayGraphic, ISolmetorEditableGraphicMenuItemProvider
    {
		/// <summary>
		/// Passed to the base constructor together with the region's own EditFlags; the CanEdit
		/// checks in this class then decide which handles and keyboard branches are active.
		/// </summary>
		private static readonly SolmetorEditFlags[] PossibleEditModes = new SolmetorEditFlags[] {
			SolmetorEditFlags.Adjustment, 
			SolmetorEditFlags.Rescale, 
			SolmetorEditFlags.Rotation, 
		    SolmetorEditFlags.Bend, 
			SolmetorEditFlags.EditMask, 
			SolmetorEditFlags.AddMask,
			SolmetorEditFlags.RemoveMask};

        /// <summary>
        /// Index of the selected mask, counted among masks only (mask i is subregion i + 1); -1
        /// means none. It starts at 0, so until SetSelectedMask runs the first mask, if any, counts
        /// as selected for painting, deletion and keyboard edits.
        /// </summary>
        protected int mLastMaskedSelectedIndex;
        /// <summary>
        /// Which end of the selected mask keyboard AddMask edits move: 0 is the start offset, 1 the
        /// end offset. Adjust flips it when the moved end crosses the other end.
        /// </summary>
        protected int mLastMaskedSelectedHandle = 0;
        /// <summary>
        /// Set only by the keyboard mask branches of Adjust and cleared at the start of every
        /// Adjust call, so AdjustmentString reports mask offsets only right after a keyboard mask
        /// edit.
        /// </summary>
        private bool mLastAdjustWasForMask;

        /// <summary>
        /// The displayed graphic. Its Subregions array holds the primary at index 0 and the masks
        /// after it, and every mask operation here reads and rewrites that array.
        /// </summary>
        private readonly SolmetorGraphicMaskedRegion mMaskedRegion;

        /// <summary>
        /// Clone of the whole masked region, taken when a primary edit begins and cleared when it
        /// ends. While it is non-null, UpdateMaskRegions reads mask offsets from it instead of from
        /// the live masks, so every drag step starts from the pre-edit layout rather than from
        /// masks that were already clipped.
        /// </summary>
        private SolmetorGraphicMaskedRegion mOriginalRegion = null;

        /// <summary>
        /// Size.Empty (0 by 0) means no upper limit in LimitWidth and LimitHeight.
        /// </summary>
        private Size mMaximumSize = Size.Empty;
        /// <summary>
        /// Lower bound applied by LimitWidth and LimitHeight during a keyboard rescale; the default
        /// keeps the primary at least 2 by 2.
        /// </summary>
        private Size mMinimumSize = new Size(2, 2);


        public SolmetorDisplayableMaskedRegion(SolmetorGraphicMaskedRegion region)
            : base(region, PossibleEditModes, region.EditFlags)
        {
            // The same object goes to the base and is kept here, typed as a masked region, for
            // subregion access.
            mMaskedRegion = region;
        }

        internal SolmetorGraphicRegion PrimaryRegion
        {
            get
            {
                // Returns a new region built from subregion 0, so changing the returned object
                // does not move the displayed primary. Returns null when subregion 0 is missing or
                // is not a plain region.
                SolmetorGraphicRegion rgn = GetPrimaryRegion();
                return rgn != null ? new SolmetorGraphicRegion(rgn) : null;
            }
            set
            {
                try
                {
                    // The snapshot is cloned before any dimension changes, so it holds the
                    // pre-edit primary and masks. A null value throws at the first assignment, and
                    // finally still clears the snapshot.
                    SolmetorDisplayableRegion.RegionDimensions dim = GetPrimaryRegionDimensions();
                    PrimaryRegionEditStart();

                    dim.Location = value.Location;
                    dim.Width = value.Width;
                    dim.Height = value.Height;
                    // The region's Angle maps to the dimensions' Rotation.
                    dim.Rotation = value.Angle;
                    dim.Curve = value.Curve;

                    // Masks keep the absolute start and end offsets they had in the snapshot;
                    // those past the new width are clipped or removed.
                    UpdateMaskRegions();
                }
                finally
                {
                    PrimaryRegionEditEnd();
                }
            }
        }

        /// <summary>
        /// Converts a mask's center line into start and end offsets along the primary's center line
        /// and returns them with offset0 &lt;= offset1. If either dimensions object is null, both
        /// offsets are -1. Each of the mask's two center-line end points is mapped with
        /// GetOffsetFromPointOnCenter.
        /// </summary>
        private static void GetMaskRegionOffsets(SolmetorDisplayableRegion.RegionDimensions primaryDim, SolmetorDisplayableRegion.RegionDimensions maskDim, out float offset0, out float offset1)
        {
            if (maskDim == null || primaryDim == null)
            {
                offset0 = offset1 = -1;
                return;
            }

            List<SolmetorImageLocation> pt = maskDim.GetCenterLinePoints();

            offset0 = primaryDim.GetOffsetFromPointOnCenter(pt[0]);
            offset1 = primaryDim.GetOffsetFromPointOnCenter(pt[1]);
            // On a full circle (curve of plus or minus 360) the primary's start and end meet, so a
            // mask end on that seam can come back as 0 or as the full width. Example with width
            // 100: offsets 100 and 20 become 0 and 20, and offsets 80 and 0 become 80 and 100. The
            // comparisons use values rounded to one decimal.
            if (Math.Abs(primaryDim.Curve) == 360 && (offset0 > offset1))
            {
                if (Math.Round(offset0 - primaryDim.Width, 1) == 0)
                {
                    offset0 = 0;
                }
                else if (Math.Round(offset1, 1) == 0)
                {
                    offset1 = primaryDim.Width;
                }
            }

            // Any pair still reversed is swapped, so callers can rely on offset0 <= offset1.
            if (offset0 > offset1)
            {
                float tmp = offset1;
                offset1 = offset0;
                offset0 = tmp;
            }
        }

        private int MaskRegionCount
        {
            // Subregion 0 is the primary, so the mask count is Subregions.Length - 1. An empty
            // array gives -1, which leaves every mask loop empty.
            get { return mMaskedRegion.Subregions.Length - 1; }
        }

        /// <summary>
        /// Returns null for a null graphic, an index outside Subregions, or a subregion whose
        /// graphic is not a SolmetorGraphicRegion.
        /// </summary>
        static private SolmetorGraphicRegion GetRegion(SolmetorGraphicCompositeBase graphic, int idx)
        {
            if (graphic == null)
            {
                return null;
            }
            if (idx < 0)
                return null;
            if (idx >= graphic.Subregions.Length)
                return null;
            return (graphic.Subregions[idx].InSightGraphic as SolmetorGraphicRegion);
        }

        private SolmetorGraphicRegion GetPrimaryRegion()
        {
            // Subregion 0 as a plain region, or null.
            return GetRegion(mMaskedRegion, 0);
        }

        private SolmetorGraphicRegion GetMaskRegion(int idx)
        {
            // Mask idx is subregion idx + 1. An out-of-range idx, including -1 for no selection,
            // yields null through GetRegion.
            return GetRegion(mMaskedRegion, idx + 1);
        }

        /// <summary>
        /// Returns the mask with the smallest start offset; on equal starts the lowest index wins
        /// because the comparison is strict. With no masks it returns null and both offsets stay
        /// -1.
        /// </summary>
        private SolmetorGraphicRegion GetFirstMaskRegion(out float offset0, out float offset1)
        {
            float min = float.MaxValue;
            offset0 = offset1 = -1;
            SolmetorGraphicRegion first = null;
            float o0, o1;

            for (int i = 0; i < MaskRegionCount; i++)
            {
                SolmetorGraphicRegion mask = GetMaskRegion(i);
                if (mask != null)
                {
                    GetMaskRegionOffsets(mask, out o0, out o1);
                    if (o0 < min)
                    {
                        min = o0;
                        offset0 = o0;
                        offset1 = o1;
                        first = mask;
                    }
                }
            }
            return first;
        }

        /// <summary>
        /// The next mask is the one with the smallest start among masks whose end is beyond
        /// the current mask's end, so overlapping masks can still be walked in order.
        /// </summary>
        private SolmetorGraphicRegion GetNextMaskRegion(SolmetorGraphicRegion current, out float offset0, out float offset1)
        {
            SolmetorGraphicRegion next = null;
            offset0 = offset1 = -1;
            if (current == null)
            {
                return null;
            }

            float ccurrentOffset0, currentOffset1;
            // The current mask's end is the threshold; its start is not used in the search.
            GetMaskRegionOffsets(current, out ccurrentOffset0, out currentOffset1);

            float o0, o1;
            float min = float.MaxValue;
            for (int i = 0; i < MaskRegionCount; i++)
            {
                SolmetorGraphicRegion mask = GetMaskRegion(i);
                if ((mask != null) && (current != mask))
                {
                    GetMaskRegionOffsets(mask, out o0, out o1);
                    // Only masks ending strictly beyond the current one are accepted, so the
                    // walk always advances and two masks ending together cannot loop.
                    if (o1 > currentOffset1)
                    {
                        if (o0 < min)
                        {
                            min = o0;
                            offset0 = o0;
                            offset1 = o1;
                            next = mask;
                        }
                    }
                }
            }
            return next;
        }

        /// <summary>
        /// Returns the mask with the largest start offset that is not above the current mask's
        /// start, excluding the current mask, or null if there is none. Example: with starts 10, 40
        /// and 70 and the current mask at 70, the result is the mask at 40.
        /// </summary>
        private SolmetorGraphicRegion GetPreviousMaskRegion(SolmetorGraphicRegion current, out float offset0, out float offset1)
        {
            SolmetorGraphicRegion prev = null;
            offset0 = offset1 = -1;
            if (current == null)
            {
                return null;
            }
            float currentOffset0, currentOffset1;
            GetMaskRegionOffsets(current, out currentOffset0, out currentOffset1);

            float o0, o1;
            float min = float.MinValue;
            for (int i = 0; i < MaskRegionCount; i++)
            {
                SolmetorGraphicRegion mask = GetMaskRegion(i);
                if ((mask != null) && (current != mask))
                {
                    GetMaskRegionOffsets(mask, out o0, out o1);
                    if (o0 <= currentOffset0)
                    {
                        if (o0 > min)
                        {
                            min = o0;
                            offset0 = o0;
                            offset1 = o1;
                            prev = mask;
                        }
                    }
                }
            }
            return prev;
        }

        /// <summary>
        /// Returns the mask with the largest start offset, not the largest end; on equal starts the
        /// lower index wins. With no masks it returns null and both offsets are -1.
        /// </summary>
        private SolmetorGraphicRegion GetLastMaskRegion(out float offset0, out float offset1)
        {
            offset0 = offset1 = -1;
            SolmetorGraphicRegion last = null;
            float min = float.MinValue;

            float o0, o1;
            for (int i = 0; i < MaskRegionCount; i++)
            {
                SolmetorGraphicRegion mask = GetMaskRegion(i);
                if (mask != null)
                {
                    GetMaskRegionOffsets(mask, out o0, out o1);
                    if (o0 > min)
                    {
                        min = o0;
                        offset0 = o0;
                        offset1 = o1;
                        last = mask;
                    }
                }
            }
            return last;
        }

        /// <summary>
        /// Wraps a mask in a new dimensions object on each call; null stays null, so callers can
        /// test for a missing mask.
        /// </summary>
        private SolmetorDisplayableRegion.RegionDimensions GetMaskRegionDimensions(SolmetorGraphicRegion region)
        {
            if (region == null)
            {
                return null;
            }
            else
            {
                return new SolmetorDisplayableRegion.RegionDimensions(region);
            }
        }

        private SolmetorDisplayableRegion.RegionDimensions GetMaskRegionDimensions(int idx)
        {
            SolmetorGraphicRegion mask = GetMaskRegion(idx);

            return GetMaskRegionDimensions(mask);
        }

        private SolmetorDisplayableRegion.RegionDimensions EmptyDimensions
        {
            // A new zero-size dimensions object at (0, 0) on each access, used when the primary
            // subregion is missing.
            get
            {
                SolmetorImageLocation loc = new SolmetorImageLocation(0, 0);
                return new SolmetorDisplayableRegion.RegionDimensions(loc, 0, 0);
            }
        }

        /// <summary>
        /// Never returns null: a missing or non-region subregion 0 yields EmptyDimensions, so
        /// callers use the result without null checks.
        /// </summary>
        private SolmetorDisplayableRegion.RegionDimensions GetPrimaryRegionDimensions()
        {
            // No need to enumerate the subregions. The primary region is
            // always the top-level region within the masked region object.
            if (mMaskedRegion.Subregions.Length < 1)
            {
                return EmptyDimensions;
            }

            SolmetorGraphicRegion graphic = mMaskedRegion.Subregions[0].InSightGraphic as SolmetorGraphicRegion;
            if (graphic == null)
            {
                return EmptyDimensions;
            }

            return new SolmetorDisplayableRegion.RegionDimensions(graphic);
        }

        /// <summary>
        /// Places a mask over the primary's center line from offset0 to offset1, using the
        /// primary's full height. The width is the offset span, the curve is the primary's curve
        /// scaled by the fraction of width covered, and the angle is the primary's rotation plus
        /// the curve accumulated up to offset0. Example: primary width 100, rotation 0 and curve 90
        /// with offsets 25 and 50 give width 25, curve 22.5 and angle 22.5.
        /// </summary>
        private void UpdateMaskRegion(SolmetorGraphicRegion region, float offset0, float offset1)
        {
            // Half-unit nudge applied to the center-line point before it is shifted sideways.
            const double offsetParam = 0.5;

            SolmetorDisplayableRegion.RegionDimensions primaryDims = GetPrimaryRegionDimensions();

            // Get offset0 <= offset1
            if (offset1 < offset0)
            {
                float swap = offset0;
                offset0 = offset1;
                offset1 = swap;
            }

            float width = offset1 - offset0;

            // Get parameter value along the center line
            // given width along the center line

            double param = width / primaryDims.Width;
            double offsetToPoint = offset0 / primaryDims.Width;

            double curve = primaryDims.Curve * param;
            double rotation = primaryDims.Rotation + primaryDims.Curve * offsetToPoint;

            SolmetorImageLocation p1 = primaryDims.GetPointFromOffsetOnCenter(offset0);

            // Get angle of curve direction, in radians
            double rotationTmp = rotation * Math.PI / 180;
            double rotationSin = Math.Sin(rotationTmp);
            double rotationCos = Math.Cos(rotationTmp);

            // Get sensor point on the center line, moved "offsetParam" along the X and Y axis.
            double x = p1.Column + (rotationCos + rotationSin) * offsetParam;
            double y = p1.Row + (rotationCos - rotationSin) * offsetParam;

            // The mask location is the nudged center-line point moved half the primary height
            // along rotation + 90 degrees.
            PointF p2 = GraphicMath.OffsetPoint(
                                            new PointF((float)x, (float)y),
                                            primaryDims.Height / 2,
                                            rotation + 90);

            // SolmetorImageLocation takes row then column, so Y comes first.
            region.Location = new SolmetorImageLocation(p2.Y, p2.X);
            region.Height = primaryDims.Height;
            region.Width = width;
            region.Curve = (float)curve;
            region.Angle = (float)rotation;
        }

        /// <summary>
        /// Re-lays the masks from the snapshot after the primary has changed. Each original mask
        /// keeps the offsets it had on the original primary. A mask starting at or past the new
        /// width is dropped, and one that crosses the width is cut there. Example: shrinking the
        /// width from 100 to 80 turns masks 10–20 and 70–90 into 10–20 and 70–80; shrinking it to
        /// 60 leaves only 10–20.
        /// </summary>
        private void UpdateMaskRegions()
        {
            // Without an open edit there is no reference layout, so PrimaryRegionEditStart must
            // run first; otherwise the masks are left untouched.
            if (mOriginalRegion == null)
            {
                // not updating
                return;
            }

            SolmetorGraphicRegion primaryRegion = GetPrimaryRegion();

            SolmetorGraphicRegion origPrimaryRegion = GetRegion(mOriginalRegion, 0);

            // Counts the masks written so far; it is also the live slot the next surviving mask
            // goes into.
            int numUpdated = 0;
            float o0, o1;
            for (int i = 1; i < mOriginalRegion.Subregions.Length; i++)
            {
                SolmetorGraphicRegion origMask = GetRegion(mOriginalRegion, i);

                // Find length of this mask
                if (origMask != null)
                {
                    GetMaskRegionOffsets(new SolmetorDisplayableRegion.RegionDimensions(origPrimaryRegion),
                        new SolmetorDisplayableRegion.RegionDimensions(origMask), out o0, out o1);

                    // Snap to end
                    float primaryWidth = primaryRegion.Width;
                    if (o0 >= primaryWidth)
                    {
                        continue;
                    }
                    if (o0 < primaryWidth && primaryWidth < o1)
                    {
                        o1 = primaryWidth;
                    }

                    // Live slots are reused in snapshot order and appended when the live list is
                    // shorter, so a mask's slot can change when earlier masks are dropped.
                    SolmetorGraphicRegion updateMask = GetMaskRegion(numUpdated);
                    if (updateMask != null)
                    {
                        UpdateMaskRegion(updateMask, o0, o1);
                    }
                    else
                    {
                        InsertMaskRegion(o0, o1);
                    }
                    numUpdated++;
                }
            }

            // Leftover live masks are deleted from the highest index down, which keeps the lower
            // indexes valid while subregions are removed.
            for (int i = MaskRegionCount - 1; i >= numUpdated; i--)
            {
                SolmetorGraphicRegion mask = GetMaskRegion(i);
                if (mask != null)
                {
                    DeleteMaskRegion(mask);
                }
            }
        }

        /// <summary>
        /// New masks are appended after all existing subregions and subtracted from the region.
        /// </summary>
        private SolmetorGraphicRegion InsertMaskRegion(float offset0, float offset1)
        {
            // Appending at Subregions.Length puts the mask after the primary and all existing
            // masks; its geometry is set before insertion with the Subtract operation.
            int index = mMaskedRegion.Subregions.Length;
            SolmetorGraphicRegion newRegion = new SolmetorGraphicRegion();
            UpdateMaskRegion(newRegion, offset0, offset1);
            SolmetorCompositeSubregion subreg = mMaskedRegion.InsertRegion(index, newRegion, SolmetorCompositeOperation.Subtract);
            SolmetorGraphicRegion result = subreg.InSightGraphic as SolmetorGraphicRegion;
            return result;
        }

        /// <summary>
        /// A one-unit mask starting at offset, used as the seed that MaskAddHandle then stretches.
        /// </summary>
        private SolmetorGraphicRegion InsertMaskRegion(float offset)
        {
            return InsertMaskRegion(offset, offset + 1);
        }

        /// <summary>
        /// Adds a mask in free space and selects it with its end handle, or returns null when
        /// nothing fits. It first tries the space after the mask with the largest start: with more
        /// than 24 units past that mask's end, it places a 10-unit mask 10 units beyond it.
        /// Example: end 30 on width 100 gives 40–50. Otherwise it takes the widest gap before any
        /// mask, or the whole width when there are no masks.
        /// </summary>
        internal SolmetorGraphicRegion AddMaskRegion()
        {
            // If the last region doesn't reach the end, add a new one after it. Otherwise try to find a gap between regions
            float off0 = 0;
            float off1 = 0;
            SolmetorGraphicRegion last = GetLastMaskRegion(out off0, out off1);
            if (last != null)
            {
                float prevOnOffset = off1;
                float primaryLength = GetPrimaryRegion().Width;
                const float minGap = 14;
                const float quantum = 10;
                // The 24 units are a 10-unit gap, the 10-unit mask and 4 spare units.
                if (prevOnOffset + (quantum + minGap) < primaryLength)
                {
                    const float maxLength = 10;
                    SolmetorGraphicRegion mask = InsertMaskRegion(prevOnOffset + quantum, prevOnOffset + quantum + maxLength);
                    SetSelectedMask(mask, 1);
                    return mask;
                }
            }

            // We didn't select a new spot at the end, try to find a gap between regions

            float maxGapLength = 0;
            float maxGapOffset0 = 0, maxGapOffset1 = 0;
            float prevOffset0 = 0, prevOffset1 = 0;
            SolmetorGraphicRegion prev = GetFirstMaskRegion(out off0, out off1);
            if (prev == null)
            {
                maxGapLength = GetPrimaryRegion().Width;
                maxGapOffset0 = 0;
                maxGapOffset1 = maxGapLength;
            }
            else
            {
                // Walks the masks in start order through GetNextMaskRegion. Each gap runs from the
                // previous mask's end (0 before the first mask) to the current mask's start, so
                // the space after the final mask is not measured in this loop.
                while (prev != null)
                {
                    float gapLength = off0 - prevOffset1;
                    if (gapLength > maxGapLength)
                    {
                        maxGapOffset0 = prevOffset1;
                        maxGapOffset1 = off0;
                        maxGapLength = gapLength;
                    }
                    prevOffset0 = off0;
                    prevOffset1 = off1;
                    prev = GetNextMaskRegion(prev, out off0, out off1);
                }
            }

            // Gaps of 16 or less are refused. The mask starts half of (gap - 4), at most 10, into
            // the gap and is gap - 4 long, at most 10. Example: gap 20–60 gives 30–40, and gap
            // 20–40 gives 28–38.
            if (maxGapLength > 16)
            {
                float off = maxGapOffset0 + Math.Min(10, (maxGapLength - 4) / 2);
                float offEnd = off + Math.Min(10, maxGapLength - 4);
                SolmetorGraphicRegion mask = InsertMaskRegion(off, offEnd);
                SetSelectedMask(mask, 1);
                return mask;
            }
            return null;
        }

        /// <summary>
        /// Removes the subregion that holds exactly this graphic, compared by reference; only the
        /// first match goes. A null or unknown mask changes nothing.
        /// </summary>
        private void DeleteMaskRegion(SolmetorGraphic mask)
        {
            if (mask == null)
            {
                return;
            }

            for (int i = 0; i < mMaskedRegion.Subregions.Length; i++)
            {
                if (mask == mMaskedRegion.Subregions[i].InSightGraphic)
                {
                    mMaskedRegion.DeleteSubregionByIndex(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Deletes the selected mask and moves the selection to the mask with the next lower start,
        /// or otherwise to the mask with the largest start. That fallback can be the deleted mask
        /// itself when it was the only candidate; SetSelectedMask then cannot find it and stores
        /// -1.
        /// </summary>
        internal void DeleteSelectedMaskRegion()
        {
            SolmetorGraphicRegion select = GetMaskRegion(mLastMaskedSelectedIndex);
            if (select == null)
            {
                return;
            }

            float off0, off1;
            // The successor is chosen before deletion because the lookup reads live offsets.
            // SetSelectedMask then works out its index again, since indexes shift down after the
            // removal.
            SolmetorGraphicRegion nextSelect = GetPreviousMaskRegion(select, out off0, out off1);
            if (nextSelect == null)
            {
                nextSelect = GetLastMaskRegion(out off0, out off1);
            }
            DeleteMaskRegion(select);

            SetSelectedMask(nextSelect, mLastMaskedSelectedHandle);
        }

        /// <summary>
        /// Offsets of a live mask relative to the live primary, in ascending order; both are -1
        /// when the mask is null.
        /// </summary>
        private void GetMaskRegionOffsets(SolmetorGraphicRegion mask, out float offset0, out float offset1)
        {
            SolmetorDisplayableRegion.RegionDimensions maskDims = GetMaskRegionDimensions(mask);
            SolmetorDisplayableRegion.RegionDimensions primaryDims = GetPrimaryRegionDimensions();

            GetMaskRegionOffsets(primaryDims, maskDims, out offset0, out offset1);
        }

        /// <summary>
        /// Every offset change goes through UpdateMaskRegion, which also puts reversed offsets in
        /// order.
        /// </summary>
        private void SetMaskRegionOffsets(SolmetorGraphicRegion mask, float offset0, float offset1)
        {
            UpdateMaskRegion(mask, offset0, offset1);
        }

        /// <summary>
        /// Finds how far a mask may extend without reaching a neighbor. min is the largest end
        /// among masks lying wholly before it (their end &lt;= its start) and defaults to 0. max is
        /// the smallest start among masks lying wholly after it and defaults to the primary width.
        /// Overlapping masks are ignored. Example: neighbors 10–20 and 40–50 around a mask at 25–35
        /// give min 20 and max 40.
        /// </summary>
        private void GetMaskRegionMinMaxOffset(SolmetorGraphicRegion mask, out float min, out float max)
        {
            float current = float.MinValue;
            float last = float.MaxValue;

            SolmetorGraphicRegion currentMask = null;
            SolmetorGraphicRegion lastMask = null;

            GetMaskRegionOffsets(mask, out float start, out float end);
            for (int i = 0; i < MaskRegionCount; i++)
            {
                float offset0, offset1;

                SolmetorGraphicRegion rgn = GetMaskRegion(i);
                if ((rgn != null) && (rgn != mask))
                {
                    GetMaskRegionOffsets(rgn, out offset0, out offset1);

                    if (start >= offset1)
                    {
                        if (current < offset1)
                        {
                            current = offset1;
                            currentMask = rgn;
                        }
                    }
                    else if (end <= offset0)
                    {
                        if (last > offset0)
                        {
                            last = offset0;
                            lastMask = rgn;
                        }
                    }
                }
            }

            if (currentMask == null)
            {
                min = 0;
            }
            else
            {
                min = current;
            }
            if (lastMask == null)
            {
                max = GetPrimaryRegion().Width;
            }
            else
            {
                max = last;
            }
        }

        public override SolmetorGraphic InSightGraphic
        {
            get { return mMaskedRegion; }
        }

        public SolmetorGraphicCompositeBase CompositeRegion
        {
            get { return mMaskedRegion; }
        }

        public SolmetorGraphicMaskedRegion MaskedRegion
        {
            get { return mMaskedRegion; }
        }

        internal bool CanAdd()
        {
            // Caps the count at 100 masks and requires the AddMask mode.
            return (MaskRegionCount < 100) && CanEdit(SolmetorEditFlags.AddMask);
        }

        internal bool CanDelete()
        {
            // Needs at least one mask, a selection index other than -1 and the RemoveMask mode.
            // The index is not checked against the mask count here; DeleteSelectedMaskRegion
            // returns early when no mask has that index.
            return (MaskRegionCount > 0) && (mLastMaskedSelectedIndex != -1) && CanEdit(SolmetorEditFlags.RemoveMask);
        }


        public Size MinimumSize
        {
            get { return mMinimumSize; }
            set { mMinimumSize = value; }
        }

        public Size MaximumSize
        {
            get { return mMaximumSize; }
            set { mMaximumSize = value; }
        }


        /// <summary>
        /// Paints the masks first with a diagonal hatch, outlining the selected one in the draw
        /// color and the others in the unselected color. Then it draws the primary outline with a
        /// yellow dash-dot center line on top, and finally the axis arrows and labels. The hatch
        /// brush is disposed once the mask loop ends.
        /// </summary>
        public override void Paint(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, System.Drawing.Color transparentColor)
        {
            var lineWidth = GetLineWidth(context);
            var drawColor = GetDrawColor(context);
            // The graphic's own Color, when set, replaces the context's unselected color for
            // non-selected masks and for the hatch.
            var unselectedColor = Color.IsEmpty ? context.UnselectedColor : Color;
            var centerlineColor = Color.Yellow;
            SolmetorDisplayableRegion.RegionDimensions primaryDim = GetPrimaryRegionDimensions();

            using (Brush hatchBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal, unselectedColor, Color.Transparent))
            {
                for (int i = 0; i < MaskRegionCount; i++)
                {
                    SolmetorDisplayableRegion.RegionDimensions maskDim = GetMaskRegionDimensions(i);
                    if (maskDim != null)
                    {
                        // Bent masks get the primary as their enclosing dimensions, and its curve
                        // decides between true arcs and polylines.
                        if (maskDim.IsBent)
                        {
                            PaintBentRectangle(primaryDim, maskDim, buffer, context, lineWidth,
                                i == mLastMaskedSelectedIndex ? drawColor : unselectedColor, Color.Transparent, hatchBrush);
                        }
                        else
                        {
                            PaintRectangle(maskDim, buffer, context, lineWidth,
                                i == mLastMaskedSelectedIndex ? drawColor : unselectedColor, Color.Transparent, hatchBrush);
                        }
                    }
                }
            }
            if (primaryDim.IsBent)
            {
                // The primary encloses itself; a null brush means no fill.
                PaintBentRectangle(primaryDim, primaryDim, buffer, context, lineWidth, drawColor, centerlineColor, null);
            }
            else
            {
                PaintRectangle(primaryDim, buffer, context, lineWidth, drawColor, centerlineColor, null);
            }

            PaintAxisLabels(primaryDim, buffer, context, lineWidth);
        }

        /// <summary>
        /// Draws a straight rectangle: an optional fill of the region's client-space outline, four
        /// edges joining corner i to corner (i + 1) % 4, and a dash-dot line between the two
        /// center-line points when centerline is not Transparent.
        /// </summary>
        private void PaintRectangle(SolmetorDisplayableRegion.RegionDimensions dim, Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, int lineWidth, Color color, Color centerline, Brush fillBrush)
        {
            if (fillBrush != null)
            {
                using (var g = buffer.GetGraphics())
                {
                    var rgn = dim.CreateRegion(context);
                    g.FillRegion(fillBrush, rgn);
                    buffer.ReleaseGraphics();
                    rgn.Dispose();
                }
            }

            Point[] cornerPts = dim.GetCornerClientPoints(context);
            buffer.SetPixel(cornerPts[0].X, cornerPts[0].Y, color);
            for (int i = 0; i < 4; i++)
            {
                buffer.DrawLine(color, cornerPts[i].X, cornerPts[i].Y, cornerPts[(i + 1) % 4].X, cornerPts[(i + 1) % 4].Y, lineWidth);
            }

            if (centerline != Color.Transparent)
            {
                List<SolmetorImageLocation> pts = dim.GetCenterLinePoints();
                var tmpPt = GraphicMath.RoundPoint(context.SensorToClient(pts[0]));
                var tmpPt2 = GraphicMath.RoundPoint(context.SensorToClient(pts[1]));
                buffer.DrawLine(centerline, tmpPt.X, tmpPt.Y, tmpPt2.X, tmpPt2.Y, 1, SolmetorDashStyles.DashDot);
            }
        }

        /// <summary>
        /// Draws a bent region: the end edges from corner 1 to 2 and from corner 3 to 0 as straight
        /// lines, and the two long sides either as arcs around the curve center or as polylines
        /// from ApproximateArcs. Fill and center line work as in PaintRectangle.
        /// </summary>
        private void PaintBentRectangle(SolmetorDisplayableRegion.RegionDimensions enclosingDim, SolmetorDisplayableRegion.RegionDimensions regionDim, Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, int lineWidth, System.Drawing.Color color, Color centerline, Brush fillBrush)
        {
            if (fillBrush != null)
            {
                using (var g = buffer.GetGraphics())
                {
                    var rgn = regionDim.CreateRegion(context);
                    g.FillRegion(fillBrush, rgn);
                    buffer.ReleaseGraphics();
                    rgn.Dispose();
                }
            }

            var cornerPts = regionDim.GetCornerClientPoints(context);
            buffer.SetPixel(cornerPts[0].X, cornerPts[0].Y, color);

            buffer.DrawLine(color, cornerPts[1].X, cornerPts[1].Y, cornerPts[2].X, cornerPts[2].Y, lineWidth);
            buffer.DrawLine(color, cornerPts[3].X, cornerPts[3].Y, cornerPts[0].X, cornerPts[0].Y, lineWidth);

            var curveDim = regionDim.GetCurveDimensions();

            // Draw arcs directly unless the radius is really large
            if (Math.Abs(curveDim.CurveRadiusBottom) < 1000 && Math.Abs(curveDim.CurveRadiusTop) < 1000 || Math.Abs(enclosingDim.Curve) >= 30)
            {
                var angle = (float)context.TransformClientDirection(-curveDim.CurveStartAngle);
                var sweep = (float)context.TransformClientSweep(curveDim.CurveStartAngle - curveDim.CurveEndAngle);

                var center = context.SensorToClient(curveDim.CurveCenter);

                var defaultSize = 0.5;

                // Radii are scaled to client pixels and pulled 0.5 toward zero, keeping their
                // sign; the center-line arc uses their mean.
                float rTop = (float)(curveDim.CurveRadiusTop * context.ImageScale - defaultSize * Math.Sign(curveDim.CurveRadiusTop));
                float rBottom = (float)(curveDim.CurveRadiusBottom * context.ImageScale - defaultSize * Math.Sign(curveDim.CurveRadiusBottom));

                var rCentral = (rTop + rBottom) / 2.0f;

                buffer.DrawArc(color, center.X, center.Y, rTop, angle, sweep, lineWidth);
                buffer.DrawArc(color, center.X, center.Y, rBottom, angle, sweep, lineWidth);
                if (centerline != Color.Transparent)
                {
                    buffer.DrawArc(centerline, center.X, center.Y, rCentral, angle, sweep, lineWidth, SolmetorDashStyles.DashDot);
                }
            }
            else
            {
                Point[] outer, inner;
                regionDim.ApproximateArcs(context, out outer, out inner);

                if (centerline != Color.Transparent)
                {
                    // The center line is built from the midpoints of matching outer and inner
                    // points, so the two arrays are indexed together by the outer length.
                    var list = new List<Point>();
                    for (int i = 0; i < outer.Length; i++)
                    {
                        list.Add(GraphicMath.RoundPoint(GraphicMath.MidPoint(outer[i], inner[i])));
                    }
                    var arr = list.ToArray();

                    buffer.DrawLines(centerline, arr, lineWidth, SolmetorDashStyles.DashDot);
                }

                buffer.DrawLines(color, inner, lineWidth);
                buffer.DrawLines(color, outer, lineWidth);
            }
        }

        /// <summary>
        /// Draws two arrows and two letters on the primary. One arrow sits at the middle of the top
        /// edge and is labeled Y; the other sits at the middle of the edge from corner 0 to corner
        /// 3 and is labeled X. Each letter is centered one text height back from its arrow point,
        /// against the label direction. Returns the two label rectangles in client pixels.
        /// </summary>
        private Rectangle[] PaintAxisLabels(SolmetorDisplayableRegion.RegionDimensions parent, Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, int lineWidth)
        {
            var labelRectangles = new Rectangle[2];

            var axisColor = GetDrawColor(context);
            Point[] corner = parent.GetCornerClientPoints(context);
            Point middleOfCorner = new Point((corner[0].X + corner[3].X) / 2, (corner[0].Y + corner[3].Y) / 2);

            Point middleOfTop;

            // For a bent primary the top edge is an arc, so its middle comes from handle point 0
            // moved half a pixel along the direction at half the curve, instead of from the corner
            // midpoint.
            if (!parent.IsBent)
            {
                middleOfTop = new Point((corner[0].X + corner[1].X) / 2, (corner[0].Y + corner[1].Y) / 2);
            }
            else
            {
                PointF point = parent.GetHandlePoint(0);
                PointF p = context.SensorToClient(point);

                double angle = context.TransformClientDirection(-(parent.Region.Angle + 90 + parent.Region.Curve / 2) * Math.PI / 180);
                middleOfTop = Point.Round(GraphicMath.OffsetPoint(p, -0.5, angle));
            }

            double angleY = context.TransformClientDirection(-parent.Rotation + 90);
            double angleBent = context.TransformClientDirection(-parent.Rotation - parent.Curve / 2);

            buffer.DrawArrow(axisColor, middleOfTop.X, middleOfTop.Y, angleBent, lineWidth >= 3);
            buffer.DrawArrow(axisColor, middleOfCorner.X, middleOfCorner.Y, angleY, lineWidth >= 3);

            var font = GetScaledFont(buffer.DefaultFont);

            var labelStr = "Y";
            // The label direction is converted to radians for Math.Cos and Math.Sin.
            var angleStr = (context.TransformClientDirection(-parent.Rotation - parent.Curve / 2 + 90)) * (Math.PI / 180);
            var size = buffer.MeasureString(labelStr, font);
            // The Y label's height also serves as the offset distance for the X label.
            var sizeToOffset = size.Height;
            var positionWithOffset = new PointF(
                (float)(middleOfTop.X - sizeToOffset * Math.Cos(angleStr) - size.Width / 2),
                (float)(middleOfTop.Y - sizeToOffset * Math.Sin(angleStr) - size.Height / 2));
            labelRectangles[0] = new Rectangle(Point.Round(positionWithOffset), Size.Ceiling(size));
            buffer.DrawString(labelStr, font, axisColor, labelRectangles[0].X, labelRectangles[0].Y);

            labelStr = "X";
            angleStr = (context.TransformClientDirection(-parent.Rotation)) * (Math.PI / 180);
            size = buffer.MeasureString(labelStr, font);
            positionWithOffset = new PointF(
                (float)(middleOfCorner.X - sizeToOffset * Math.Cos(angleStr) - size.Width / 2),
                (float)(middleOfCorner.Y - sizeToOffset * Math.Sin(angleStr) - size.Height / 2));
            labelRectangles[1] = new Rectangle(Point.Round(positionWithOffset), Size.Ceiling(size));
            buffer.DrawString(labelStr, font, axisColor, labelRectangles[1].X, labelRectangles[1].Y);

            return labelRectangles;
        }

        /// <summary>
        /// Draws an arc between two points around a center. Angles come from Atan2 with Y negated,
        /// turning downward client Y into counter-clockwise degrees. A negative radius turns the
        /// start by 180 degrees and reverses the sweep, and the arc is drawn with the absolute
        /// radius.
        /// </summary>
        private void DrawArc(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, System.Drawing.Color color,
            PointF center, float radius, PointF startPoint, PointF endPoint, int lineWidth)
        {
            float start = (float)(Math.Atan2(-(startPoint.Y - center.Y), startPoint.X - center.X) * 180 / Math.PI);
            float end = (float)(Math.Atan2(-(endPoint.Y - center.Y), endPoint.X - center.X) * 180 / Math.PI);
            float sweep = end - start;

            if (radius < 0)
            {
                start += 180;
                sweep = -sweep;
            }

            buffer.DrawArc(color, center.X, center.Y, Math.Abs(radius), start, sweep, lineWidth);
        }

        /// <summary>
        /// Mask-mode marker: a yellow 2-pixel-high bar 9 pixels wide on each side of pt, with
        /// outward yellow arrows 15 pixels from pt. Thinner black lines and arrows are drawn over
        /// them. startOffset is labeled left of the left arrow and endOffset right of the right
        /// arrow.
        /// </summary>
        protected void DrawMaskOrigin(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, Point pt, int startOffset, int endOffset)
        {
            const int lineLength = 8;
            const int lineWidth = 4;
            const int arrowOffset = lineLength + lineWidth + 3;
            const int lineStartOffset = lineLength + lineWidth + 1;
            const int lineOffset = lineWidth + 0;
            const int lineEndOffset = lineLength + lineWidth - 0;
            const int radlineOffset = lineWidth + 0;

            buffer.DrawRectangle(Color.Yellow, pt.X - lineStartOffset, pt.Y - 1, lineLength + 1, 2);
            buffer.DrawRectangle(Color.Yellow, pt.X + (lineOffset) + 0, pt.Y - 1, lineLength + 1, 2);

            buffer.DrawArrow(Color.Yellow, pt.X + arrowOffset, pt.Y, 0.0, true);
            buffer.DrawArrow(Color.Yellow, pt.X - arrowOffset, pt.Y, -180.0, true);

            buffer.DrawLine(Color.Black, pt.X + lineEndOffset, pt.Y, pt.X + radlineOffset, pt.Y);
            buffer.DrawLine(Color.Black, pt.X - lineEndOffset, pt.Y, pt.X - radlineOffset, pt.Y);

            buffer.DrawArrow(Color.Black, pt.X + arrowOffset, pt.Y, 0.0, false);
            buffer.DrawArrow(Color.Black, pt.X - arrowOffset, pt.Y, -180.0, false);

            SolmetorFont font = GetScaledFont(buffer.DefaultFont);

            string s = Convert.ToString(startOffset, CultureInfo.CurrentCulture);
            SizeF sz = buffer.MeasureString(s, font);
            DrawOriginLabel(buffer, font, new Point(pt.X - arrowOffset - (int)sz.Width - 7, pt.Y + (int)sz.Height / 2), s);

            s = Convert.ToString(endOffset, CultureInfo.CurrentCulture);
            sz = buffer.MeasureString(s, font);
            DrawOriginLabel(buffer, font, new Point(pt.X + arrowOffset + 7, pt.Y + (int)sz.Height / 2), s);
        }

        /// <summary>
        /// Draws a fixed icon at the given client point: a 20 by 10 rectangle bent 50 degrees,
        /// outlined 3 pixels wide in yellow and then 1 pixel wide in black, with phi written above
        /// and to the left. The straight edges use rounded corners, while the arcs use the
        /// unrounded ones.
        /// </summary>
        private void DrawBendOrigin(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, Point point, int phi)
        {
            // draw picture of bent rectangle with "phi" from the origin point

            const float width = 20;
            const float height = 10;
            const float curve = 50;

            var d = new SolmetorDisplayableRegion.RegionDimensions();

            d.Width = width;
            d.Height = height;
            d.Curve = curve;
            d.Location = (PointF)point;

            var corners = d.GetCornerSensorPoints(); // no need of transform sensor-to-client

            Point[] clientPoints = new Point[4]; // apart - just because of rounding
            for (var i = 0; i < 4; i++)
            {
                clientPoints[i] = GraphicMath.RoundPoint(corners[i]);
            }

            var curveDim = d.GetCurveDimensions();

            DrawArc(buffer, Color.Yellow, curveDim.CurveCenter, (float)curveDim.CurveRadiusTop, corners[0], corners[1], 3);
            buffer.DrawLine(Color.Yellow, clientPoints[1].X, clientPoints[1].Y, clientPoints[2].X, clientPoints[2].Y, 3);
            DrawArc(buffer, Color.Yellow, curveDim.CurveCenter, (float)curveDim.CurveRadiusBottom, corners[3], corners[2], 3);
            buffer.DrawLine(Color.Yellow, clientPoints[3].X, clientPoints[3].Y, clientPoints[0].X, clientPoints[0].Y, 3);

            DrawArc(buffer, Color.Black, curveDim.CurveCenter, (float)curveDim.CurveRadiusTop, corners[0], corners[1], 1);
            buffer.DrawLine(Color.Black, clientPoints[1].X, clientPoints[1].Y, clientPoints[2].X, clientPoints[2].Y, 1);
            DrawArc(buffer, Color.Black, curveDim.CurveCenter, (float)curveDim.CurveRadiusBottom, corners[3], corners[2], 1);
            buffer.DrawLine(Color.Black, clientPoints[3].X, clientPoints[3].Y, clientPoints[0].X, clientPoints[0].Y, 1);

            SolmetorFont font = GetScaledFont(buffer.DefaultFont);

            string degree = Convert.ToString(phi, CultureInfo.CurrentCulture);
            SizeF sz = buffer.MeasureString(degree, font);
            DrawOriginLabel(buffer, font, new Point(GraphicMath.Round(point.X - (sz.Width) + 2), GraphicMath.Round(point.Y - (sz.Height) - 2)), degree);
        }

        public override bool Contains(SolmetorImageLocation p, ISolmetorDisplayContext context)
        {
            // Only the primary is tested, so a point inside a mask still counts as inside the
            // graphic.
            return GetPrimaryRegionDimensions().Contains(p);
        }

        /// <summary>
        /// A straight primary gives width times height. A bent one gives the annular sector between
        /// the top and bottom radii: |π·rTop² − π·rBottom²| × sweep / 360. Example: radii 60 and 40
        /// over 90 degrees give 2000π / 4 ≈ 1571.
        /// </summary>
        public override double Area
        {
            get
            {
                SolmetorDisplayableRegion.RegionDimensions dim = GetPrimaryRegionDimensions();

                double area;

                if (!dim.IsBent)
                {
                    area = dim.Width * dim.Height;
                }
                else
                {
                    SolmetorDisplayableRegion.RegionDimensions.CurveDimensions curveDim = dim.GetCurveDimensions();
                    double areaBottom = Math.PI * curveDim.CurveRadiusBottom * curveDim.CurveRadiusBottom;
                    double areaTop = Math.PI * curveDim.CurveRadiusTop * curveDim.CurveRadiusTop;

                    area = Math.Abs(areaTop - areaBottom);
                    area = (area * (curveDim.CurveEndAngle - curveDim.CurveStartAngle)) / 360;
                }

                return area;
            }
        }

        public override RectangleF BoundingBox
        {
            get
            {
                SolmetorDisplayableRegion.RegionDimensions dim = GetPrimaryRegionDimensions();

                if (dim == null)
                    return RectangleF.Empty;

                // Bounds are shifted half a pixel down and right here, while IsInBounds shifts the
                // edit bounds half a pixel up and left before comparing.
                var retVal = dim.Bounds;
                retVal.X += 0.5f;
                retVal.Y += 0.5f;
                return retVal;
            }
        }

        public ISolmetorEditableGraphicMenuItemCollection GetCommands(SolmetorInSightDisplayInteractiveGraphics ig)
        {
            // A new menu controller is built on each call, for this graphic and the given
            // interactive graphics.
            var controller = new EditMaskedRegionMenuController(this, ig);
            return controller.MenuItems;
        }
       
        public override bool IsInBounds()
        {
            RectangleF primaryRect = GetPrimaryRegionDimensions().Bounds;
            RectangleF bounds = EditBounds;
            bounds.Offset(-0.5f, -0.5f);
            return bounds.Contains(primaryRect);
        }

        /// <summary>
        /// Right after a keyboard mask edit, shows the selected mask's start and end rounded. In
        /// every other case, or when that mask is gone, it falls back to the primary's adjustment
        /// text.
        /// </summary>
        public override string AdjustmentString
        {
            get
            {
                string text = "";
                if (mLastAdjustWasForMask)
                {
                    float offset0, offset1;
                    SolmetorGraphicRegion mask = GetMaskRegion(mLastMaskedSelectedIndex);
                    if (mask != null)
                    {
                        GetMaskRegionOffsets(mask, out offset0, out offset1);
                        text = string.Format(InSightDisplay.MaskStartEnd, GraphicMath.Round(offset0), GraphicMath.Round(offset1));
                    }
                }
                if (string.IsNullOrEmpty(text))
                {
                    text = GetPrimaryRegionDimensions().AdjustmentString;
                }
                return text;
            }
        }


        /// <summary>
        /// Builds handles for the enabled modes in a fixed order: bend, rotate, four corners, four
        /// sides, then for each mask a start edge, an end edge and an interior move handle, then
        /// the add handle, and the primary move handle last. Each primary handle is wired so that a
        /// drag snapshots the graphic when it starts, re-lays the masks on every adjustment and
        /// clears the snapshot when it ends.
        /// </summary>
        public override SolmetorEditHandle[] GetEditHandles()
        {
            var handles = new ArrayList();

            SolmetorDisplayableRegion.RegionDimensions dim = GetPrimaryRegionDimensions();

            if (CanEdit(SolmetorEditFlags.Bend))
            {
                // All primary handles built in one call share this dimensions object.
                var bendHandle = new SolmetorDisplayableRegion.RegionBendEditHandle(dim);
                bendHandle.StartMouseAdjust += PrimaryRegionAdjustStart;
                bendHandle.EndMouseAdjust += PrimaryRegionAdjustEnd;
                bendHandle.Adjusted += PrimaryRegionAdjusted;
                handles.Add(bendHandle);
            }

            if (CanEdit(SolmetorEditFlags.Rotation))
            {
                var rotateHandle = new SolmetorDisplayableRegion.RegionRotateEditHandle(dim);
                rotateHandle.StartMouseAdjust += PrimaryRegionAdjustStart;
                rotateHandle.EndMouseAdjust += PrimaryRegionAdjustEnd;
                rotateHandle.Adjusted += PrimaryRegionAdjusted;
                handles.Add(rotateHandle);
            }

            if (CanEdit(SolmetorEditFlags.Rescale))
            {
                for (int i = 0; i < 4; ++i)
                {
                    var cornerHandle = new SolmetorDisplayableRegion.RegionCornerEditHandle(dim, i);
                    cornerHandle.StartMouseAdjust += PrimaryRegionAdjustStart;
                    cornerHandle.EndMouseAdjust += PrimaryRegionAdjustEnd;
                    cornerHandle.Adjusted += PrimaryRegionAdjusted;
                    handles.Add(cornerHandle);
                }

                for (int i = 0; i < 4; ++i)
                {
                    var sideHandle = new SolmetorDisplayableRegion.RegionSideEditHandle(dim, i);
                    sideHandle.StartMouseAdjust += PrimaryRegionAdjustStart;
                    sideHandle.EndMouseAdjust += PrimaryRegionAdjustEnd;
                    sideHandle.Adjusted += PrimaryRegionAdjusted;
                    handles.Add(sideHandle);
                }
            }

            if (CanEdit(SolmetorEditFlags.EditMask))
            {
                for (int i = 0; i < MaskRegionCount; i++)
                {
                    // Handle 0 is the mask's start edge and handle 1 its end edge.
                    var greenHandle = new MaskResizeHandle(this, GetMaskRegion(i), 0);
                    var redHandle = new MaskResizeHandle(this, GetMaskRegion(i), 1);
                    var moveHandle = new MaskMoveHandle(this, GetMaskRegion(i));
                    handles.Add(greenHandle);
                    handles.Add(redHandle);
                    handles.Add(moveHandle);
                }
            }

            if (CanAdd())
            {
                handles.Add(new MaskAddHandle(this));
            }

            if (CanEdit(SolmetorEditFlags.Adjustment))
            {
                var moveHandle = new SolmetorDisplayableRegion.RegionMoveEditHandle(dim);
                moveHandle.StartMouseAdjust += PrimaryRegionAdjustStart;
                moveHandle.EndMouseAdjust += PrimaryRegionAdjustEnd;
                moveHandle.Adjusted += PrimaryRegionAdjusted;
                handles.Add(moveHandle);
            }

            return (SolmetorEditHandle[])handles.ToArray(typeof(SolmetorEditHandle));
        }

        /// <summary>
        /// Base class for handles that act on one mask of the owning graphic. mMaskRegion can start
        /// out null (the add handle) or become null after a delete.
        /// </summary>
        internal abstract class MaskHandle : SolmetorEditHandle
        {
            protected SolmetorDisplayableMaskedRegion mDisplayableGraphic;
            protected SolmetorGraphicRegion mMaskRegion;
            /// <summary>
            /// Created from mMaskRegion on first use and reused after that; it stays null while no
            /// mask is attached.
            /// </summary>
            SolmetorDisplayableRegion.RegionDimensions mMaskDimensions = null;

            public MaskHandle(SolmetorDisplayableMaskedRegion region, SolmetorGraphicRegion mask)
            {
                mDisplayableGraphic = region;
                mMaskRegion = mask;
            }

            public MaskHandle(SolmetorDisplayableMaskedRegion region)
                : this(region, null)
            { }

            protected bool DeleteMode
            {
                get
                {
                    // Holding Shift puts move handles into delete mode.
                    return (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != 0;
                }
            }

            protected SolmetorDisplayableRegion.RegionDimensions MaskDimensions
            {
                get
                {
                    if (mMaskDimensions == null && mMaskRegion != null)
                    {
                        mMaskDimensions = new SolmetorDisplayableRegion.RegionDimensions(mMaskRegion);
                    }
                    return mMaskDimensions;
                }
            }

            protected SolmetorDisplayableRegion.RegionDimensions PrimaryDimensions
            {
                get { return mDisplayableGraphic.GetPrimaryRegionDimensions(); }
            }

            /// <summary>
            /// Loads a cursor from an embedded resource of this assembly; the stream is disposed
            /// after Cursor has read it.
            /// </summary>
            private static Cursor LoadCursor(string resourceName)
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                using (Stream iconStream = assembly.GetManifestResourceStream(resourceName))
                {
                    return new Cursor(iconStream);
                }
            }

            /// <summary>
            /// Each cursor is loaded on first request and then shared by all handles.
            /// </summary>
            static private Cursor mCursorAddMask = null;
            public static Cursor AddMaskCursor
            {
                get
                {
                    if (mCursorAddMask == null)
                    {
                        mCursorAddMask = LoadCursor("Cognex.InSight.Controls.Display.ArrowPlus.cur");
                    }
                    return mCursorAddMask;
                }
            }

            static private Cursor mCursorDelMask = null;
            public static Cursor RemoveMaskCursor
            {
                get
                {
                    if (mCursorDelMask == null)
                    {
                        mCursorDelMask = LoadCursor("Cognex.InSight.Controls.Display.ArrowMinus.cur");
                    }
                    return mCursorDelMask;
                }
            }

            static private Cursor mCursorMoveMask = null;
            public static Cursor MoveMaskCursor
            {
                get
                {
                    if (mCursorMoveMask == null)
                    {
                        mCursorMoveMask = LoadCursor("Cognex.InSight.Controls.Display.ArrowMove.cur");
                    }
                    return mCursorMoveMask;
                }
            }


            /// <summary>
            /// A quarter of the primary's shorter side in client pixels, clamped to the range 2 to
            /// 5. Example: a shorter side of 12 at scale 1 gives 3, and one of 40 gives 5.
            /// </summary>
            private int HandleTolerance(ISolmetorDisplayContext context)
            {
                var dims = PrimaryDimensions;
                if (dims == null)
                    return 5;

                double size = Math.Min(dims.Width, dims.Height) * context.ImageScale / 4;

                return (int)Math.Min(Math.Max(size, 2), 5);
            }

            protected int PointHandleTolerance(ISolmetorDisplayContext context)
            {
                return HandleTolerance(context);
            }

            protected int SideHandleTolerance(ISolmetorDisplayContext context)
            {
                return HandleTolerance(context);
            }

            public override string CurrentAdjustmentString
            {
                get
                {
                    // Empty until a mask is attached; after that, the mask's current start and
                    // end, rounded.
                    if (MaskDimensions == null)
                        return string.Empty;

                    mDisplayableGraphic.GetMaskRegionOffsets(mMaskRegion, out float start, out float end); 
                    return string.Format(InSightDisplay.MaskStartEnd, GraphicMath.Round(start), GraphicMath.Round(end));
                }
            }
        }

        /// <summary>
        /// Creates a mask by dragging along the primary's center line: the first adjustment inserts
        /// a one-unit mask at the mouse, and later adjustments stretch it from that starting
        /// offset.
        /// </summary>
        internal class MaskAddHandle : MaskHandle
        {
            /// <summary>
            /// Center-line offset where the mask was created; it stays as the anchored end during
            /// the drag.
            /// </summary>
            private float mStartingOffset;

            public MaskAddHandle(SolmetorDisplayableMaskedRegion region)
                : base(region)
            {
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // For a straight primary, the hit test runs along the center-line segment. For a
                // bent one, the point must lie inside the arc's angle range and near the circle of
                // radius bottom + height / 2, which is the center arc.
                if (!PrimaryDimensions.IsBent)
                {
                    List<SolmetorImageLocation> points = PrimaryDimensions.GetCenterLinePoints();
                    return HitTestLine(mouse, points[0], points[1], PointHandleTolerance(context), context);
                }
                else
                {
                    var curveDim = PrimaryDimensions.GetCurveDimensions();
                    double angle = (GraphicMath.PointToPointAngle(curveDim.CurveCenter, mouse));
                    double radius = curveDim.CurveRadiusBottom + PrimaryDimensions.Height / 2;
                    double startAngle = curveDim.CurveStartAngle;
                    double endAngle = curveDim.CurveEndAngle - 0.01;

                    // A negative radius turns the angle range by 180 degrees and drops the sign,
                    // so the range test and the circle test work with a positive radius.
                    if (radius < 0)
                    {
                        startAngle -= 180;
                        endAngle -= 180;
                        radius = -radius;
                    }

                    if (!GraphicMath.AngleInRange(startAngle, angle, endAngle))
                        return null;

                    return HitTestCircle(mouse, curveDim.CurveCenter, radius, SideHandleTolerance(context), context);
                }
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // The mouse's offset along the primary center line; zero or less is treated as off
                // the line.
                float curOffset = PrimaryDimensions.GetOffsetFromPointOnCenter(mouse);
                if (MaskDimensions == null)
                {
                    if (curOffset <= 0)
                    {
                        return; // cannot create empty masks
                    }
                    mMaskRegion = mDisplayableGraphic.InsertMaskRegion(curOffset);
                    mStartingOffset = curOffset;
                }
                else
                {
                    mDisplayableGraphic.GetMaskRegionMinMaxOffset(mMaskRegion, out float min, out float max);

                    float startingOffset;
                    // On the line, the moving end follows the drag delta from the starting offset
                    // and is clamped between the neighbors' limits.
                    if (curOffset > 0)
                    {
                        float offset = PrimaryDimensions.GetOffsetFromPointOnCenter(originalMouse);
                        startingOffset = mStartingOffset + curOffset - offset;
                        startingOffset = Math.Max(min, startingOffset);
                        startingOffset = Math.Min(max, startingOffset);
                    }
                    else
                    {
                        var points = PrimaryDimensions.GetCenterLinePoints();
                        var startDist = GraphicMath.PointToPointDist(mouse, points[0]);
                        var endDist = GraphicMath.PointToPointDist(mouse, points[1]);

                        if (startDist < endDist)
                        {
                            startingOffset = min;
                        }
                        else
                        {
                            startingOffset = max;
                        }
                    }
                    // The anchored end and the moving end can be in either order; UpdateMaskRegion
                    // sorts them.
                    mDisplayableGraphic.SetMaskRegionOffsets(mMaskRegion, mStartingOffset, startingOffset);
                }

                // Selecting end handle 1 lets keyboard AddMask edits keep moving the far end.
                mDisplayableGraphic.SetSelectedMask(mMaskRegion, 1);
            }

            public override void Paint(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context)
            {
                if (MaskDimensions != null) // Do not draw nondefined mask region
                {
                    base.Paint(buffer, context);
                }
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                // No keyboard editing until the drag has created a mask.
                get { return MaskDimensions == null ? SolmetorEditFlags.None : SolmetorEditFlags.AddMask; }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                if (MaskDimensions == null)
                {
                    return AddMaskCursor;
                }
                return MoveMaskCursor;
            }
        }

        /// <summary>
        /// Moves a whole mask along the center line, keeping its width, or deletes it on a Shift
        /// click.
        /// </summary>
        internal class MaskMoveHandle : MaskHandle
        {
            /// <summary>
            /// Offsets captured at drag start; they are NaN outside a drag, which makes Adjust do
            /// nothing.
            /// </summary>
            private float mOffset0 = float.NaN;
            private float mOffset1 = float.NaN;

            public MaskMoveHandle(SolmetorDisplayableMaskedRegion rgn, SolmetorGraphicRegion mask)
                : base(rgn, mask)
            {
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                SolmetorDisplayableRegion.RegionDimensions maskDim = mDisplayableGraphic.GetMaskRegionDimensions(mMaskRegion);
                if (maskDim == null)
                    return null;

                // Only a point inside the mask itself counts as a hit on this handle.
                bool inside = maskDim.Contains(mouse);
                if (!inside)
                    return null;
                return HitTestResult.Interior.Create(this, mouse);
            }

            public override SolmetorImageLocation GetLocation(ISolmetorDisplayContext context)
            {
                SolmetorDisplayableRegion.RegionDimensions maskDim = mDisplayableGraphic.GetMaskRegionDimensions(mMaskRegion);
                if (maskDim == null)
                {
                    return SolmetorImageLocation.NaN;
                }
                RectangleF r = maskDim.Bounds;
                // Top-left corner of the mask's bounds, floored, given as row then column.
                return new SolmetorImageLocation(Math.Floor(r.Y), Math.Floor(r.X));
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                if (mMaskRegion == null)
                {
                    mOffset0 = mOffset1 = float.NaN;
                    return;
                }
                mDisplayableGraphic.GetMaskRegionOffsets(mMaskRegion, out mOffset0, out mOffset1);
                // Selecting handle 0 makes the start the end that keyboard edits move.
                mDisplayableGraphic.SetSelectedMask(mMaskRegion, 0);
            }

            public override void MouseAdjustStop()
            {
                base.MouseAdjustStop();
                mOffset0 = mOffset1 = float.NaN;
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                if (mMaskRegion == null)
                {
                    return;
                }
                if (float.IsNaN(mOffset0) || float.IsNaN(mOffset1))
                {
                    return;
                }

                SolmetorDisplayableRegion.RegionDimensions primaryDim = PrimaryDimensions;
                float mouseOffset = primaryDim.GetOffsetFromPointOnCenter(mouse);
                if (mouseOffset <= 0)
                {
                    return; // Ignore mouse movements off end.
                }

                // The delta is measured from the drag's original point, so each step applies the
                // whole movement to the captured offsets instead of adding up steps.
                float mdelta = primaryDim.GetOffsetFromPointOnCenter(originalMouse);
                float delta = mouseOffset - mdelta;

                float newOffset0 = mOffset0 + delta;
                float newOffset1 = mOffset1 + delta;

                mDisplayableGraphic.GetMaskRegionMinMaxOffset(mMaskRegion, out float min, out float max);
                // Clamping to a neighbor keeps the mask's current width. Example: a 10-wide mask
                // with min 20 and a proposed start of 15 becomes 20–30.
                if (newOffset0 < min)
                {
                    newOffset0 = min;
                    newOffset1 = newOffset0 + mMaskRegion.Width;
                }
                else if (newOffset1 > max)
                {
                    newOffset1 = max;
                    newOffset0 = max - mMaskRegion.Width;
                }

                mDisplayableGraphic.SetMaskRegionOffsets(mMaskRegion, newOffset0, newOffset1);
            }

            public override void MouseDown(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                // A Shift click deletes only when deletion is allowed and the click lies inside
                // the mask. The handle then has no mask, so later adjustments and keyboard edits
                // are ignored.
                if (DeleteMode && mDisplayableGraphic.CanDelete())
                {
                    if (mMaskRegion != null)
                    {
                        if (HitTest(mouse, context) != null)
                        {
                            mDisplayableGraphic.DeleteMaskRegion(mMaskRegion);
                            mMaskRegion = null;
                            mOffset0 = mOffset1 = float.NaN;
                        }
                    }
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                bool deleteMode = DeleteMode && mDisplayableGraphic.CanDelete() && mMaskRegion != null;
                if (!deleteMode)
                {
                    return MoveMaskCursor;
                }
                else
                {
                    return RemoveMaskCursor;
                }
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get
                {
                    return mMaskRegion == null ? SolmetorEditFlags.None : SolmetorEditFlags.EditMask;
                }
            }
        }

        /// <summary>
        /// Drags one edge of a mask along the center line while the other end keeps its pre-drag
        /// offset.
        /// </summary>
        internal class MaskResizeHandle : MaskHandle
        {
            /// <summary>
            /// 0 for the start edge and 1 for the end edge; also stored as the selected endpoint.
            /// </summary>
            private readonly int mHandle;

            /// <summary>
            /// Offsets captured at drag start; the end that is not being dragged is always written
            /// back from these.
            /// </summary>
            private float mOriginalStart;
            private float mOriginalEnd;


            public MaskResizeHandle(SolmetorDisplayableMaskedRegion rgn, SolmetorGraphicRegion mask, int handle)
                : base(rgn, mask)
            {
                mHandle = handle;
            }

            /// <summary>
            /// Edge 0 joins the mask's corners 0 and 3, and edge 1 joins corners 1 and 2.
            /// </summary>
            private void GetEdge(out PointF p1, out PointF p2)
            {
                SolmetorDisplayableRegion.RegionDimensions dim = mDisplayableGraphic.GetMaskRegionDimensions(mMaskRegion);
                PointF[] pts = dim.GetCornerSensorPoints();

                if (mHandle == 0)
                {
                    p1 = pts[0];
                    p2 = pts[3];
                }
                else
                {
                    p1 = pts[1];
                    p2 = pts[2];
                }
            }

            public override ISolmetorHitTestResult HitTest(SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                GetEdge(out PointF p1, out PointF p2);
                return HitTestLine(mouse, p1, p2, SideHandleTolerance(context), context);
            }

            public override void MouseAdjustStart()
            {
                base.MouseAdjustStart();
                mDisplayableGraphic.GetMaskRegionOffsets(mMaskRegion, out mOriginalStart, out mOriginalEnd);
                mDisplayableGraphic.SetSelectedMask(mMaskRegion, mHandle);
            }

            public override void Adjust(SolmetorImageLocation originalMouse, SolmetorImageLocation mouse, ISolmetorDisplayContext context)
            {
                var primaryDims = PrimaryDimensions;
                var maskDims = mDisplayableGraphic.GetMaskRegionDimensions(mMaskRegion);
                float offset = primaryDims.GetOffsetFromPointOnCenter(mouse);
                float adjusted = 0;

                mDisplayableGraphic.GetMaskRegionMinMaxOffset(mMaskRegion, out float min, out float max);

                if (offset > 0)
                {
                    // Example: original end 50, the mouse moved 8 units forward and the next
                    // neighbor starts at 55, so 58 is clamped to 55.
                    float delta = offset - primaryDims.GetOffsetFromPointOnCenter(originalMouse);

                    adjusted = mHandle == 0 ? mOriginalStart : mOriginalEnd;
                    adjusted += delta;
                    adjusted = Math.Max(adjusted, min);
                    adjusted = Math.Min(adjusted, max);
                }
                else
                {
                    List<SolmetorImageLocation> points = primaryDims.GetCenterLinePoints();
                    var startDist = GraphicMath.PointToPointDist(mouse, points[0]);
                    var endDist = GraphicMath.PointToPointDist(mouse, points[1]);

                    if (startDist < endDist)
                    {
                        adjusted = min;
                    }
                    else
                    {
                        adjusted = max;
                    }
                }

                // If the moved end passes the fixed one, UpdateMaskRegion swaps them, so the mask
                // flips over instead of getting a negative width.
                if (mHandle == 0)
                {
                    mDisplayableGraphic.SetMaskRegionOffsets(mMaskRegion, adjusted, mOriginalEnd);
                }
                else
                {
                    mDisplayableGraphic.SetMaskRegionOffsets(mMaskRegion, mOriginalStart, adjusted);
                }
            }

            public override Cursor GetMouseCursor(ISolmetorDisplayContext context)
            {
                if (mHandle == 0)
                {
                    // The end edge is oriented by angle plus curve, the direction at the bent
                    // mask's far end.
                    return GetAngleCursor(mMaskRegion.Angle, context);
                }
                else
                {
                    return GetAngleCursor((mMaskRegion.Angle + mMaskRegion.Curve), context);
                }
            }

            public override SolmetorEditFlags KeyboardEditMode
            {
                get
                {
                    // Keyboard edits after a resize go to the AddMask branch of Adjust, which
                    // moves the single endpoint that mHandle selected through SetSelectedMask.
                    return SolmetorEditFlags.AddMask;
                }
            }
        }

        public override bool IsContainedInRegion(SolmetorDisplayableRegion region)
        {
            // Containment compares only the primary's bounds with the other region's bounding box.
            RectangleF bounds = GetPrimaryRegionDimensions().Bounds;
            return region.BoundingBox.Contains(bounds);
        }

        public override bool CustomKeyDownHandler(KeyEventArgs e)
        {
            bool handled = false;

            // Delete removes the selected mask when CanDelete allows it, and the key counts as
            // handled only in that case.
            if (e.KeyCode == Keys.Delete)
            {
                if (CanDelete())
                {
                    DeleteSelectedMaskRegion();
                    handled = true;
                }
            }

            return handled;
        }

        /// <summary>
        /// Draws the marker for the current edit mode at the primary's bend center in client
        /// pixels. Move shows the location, rescale the size (with direction rotation plus half the
        /// curve), rotation the angle, bend the curve, and both mask modes the selected mask's
        /// offsets. Other modes draw nothing.
        /// </summary>
        public override void PaintOrigin(Cognex.InSight.Internal.ISolmetorImageBuffer buffer, ISolmetorDisplayContext context, SolmetorEditFlags editMode)
        {
            SolmetorDisplayableRegion.RegionDimensions dims = GetPrimaryRegionDimensions();
            Point p = GraphicMath.RoundPoint(context.SensorToClient(dims.GetBendCenter()));

            switch (editMode)
            {
                case SolmetorEditFlags.Adjustment:
                    DrawMoveOrigin(buffer, p, GraphicMath.Round(dims.Location.Row), GraphicMath.Round(dims.Location.Column));
                    break;

                case SolmetorEditFlags.Rescale:
                    DrawResizeOrigin(buffer, p, dims.Rotation + dims.Curve / 2, GraphicMath.Round(dims.Width), GraphicMath.Round(dims.Height));
                    break;

                case SolmetorEditFlags.Rotation:
                    DrawRotateOrigin(buffer, p, (int)GraphicMath.NormalizeAngle(GraphicMath.Round(dims.Rotation)));
                    break;

                case SolmetorEditFlags.Bend:
                    DrawBendOrigin(buffer, context, p, GraphicMath.Round(dims.Curve));
                    break;

                case SolmetorEditFlags.AddMask:
                case SolmetorEditFlags.EditMask:
                    if (mLastMaskedSelectedIndex != -1)
                    {
                        SolmetorGraphicRegion mask = GetMaskRegion(mLastMaskedSelectedIndex);
                        if (mask != null)
                        {
                            GetMaskRegionOffsets(mask, out float offset0, out float offset1);
                            DrawMaskOrigin(buffer, p, GraphicMath.Round(offset0), GraphicMath.Round(offset1));
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies a keyboard step of dx, dy in the active mode. Primary modes wrap the change
        /// between PrimaryRegionEditStart and PrimaryRegionEditEnd, with UpdateMaskRegions inside,
        /// so the masks follow the primary. Mask modes use dx only and clamp to the neighbors.
        /// </summary>
        public override void Adjust(SolmetorEditFlags editMode, int dx, int dy)
        {
            var primaryDims = GetPrimaryRegionDimensions();
            mLastAdjustWasForMask = false;
            if (editMode == SolmetorEditFlags.Adjustment)
            {
                try
                {
                    PrimaryRegionEditStart();

                    // The row takes dy and the column takes dx, and the result is rounded to whole
                    // pixels.
                    primaryDims.Location = new SolmetorImageLocation(
                        GraphicMath.Round(primaryDims.Location.Row + dy),
                        GraphicMath.Round(primaryDims.Location.Column + dx));

                    UpdateMaskRegions();
                }
                finally
                {
                    PrimaryRegionEditEnd();
                }
            }
            else if (editMode == SolmetorEditFlags.Rescale)
            {
                try
                {
                    PrimaryRegionEditStart();

                    // The bend center stays fixed: after the limited resize, the location is moved
                    // back by the distance the center shifted.
                    var bendCenter = primaryDims.GetBendCenter();
                    int width = (int)LimitWidth(GraphicMath.Round(primaryDims.Width + dx));
                    int height = (int)LimitHeight(GraphicMath.Round(primaryDims.Height + dy));
                    primaryDims.Width = width;
                    primaryDims.Height = height;
                    var scaledBendCenter = primaryDims.GetBendCenter();
                    primaryDims.Location = new SolmetorImageLocation(
                        primaryDims.Location.Row - (scaledBendCenter.Y - bendCenter.Y),
                        primaryDims.Location.Column - (scaledBendCenter.X - bendCenter.X));
                    // Adjust it again just in case there's some floating point error and it doesn't fit on the first try
                    primaryDims.Width = width;
                    primaryDims.Height = height;

                    UpdateMaskRegions();
                }
                finally
                {
                    PrimaryRegionEditEnd();
                }
            }
            else if (editMode == SolmetorEditFlags.Rotation)
            {
                try
                {
                    PrimaryRegionEditStart();

                    var rotationCenter = primaryDims.GetRotationCenter();
                    // A positive dx lowers the rotation. Example: rotation 10 with dx 3 becomes 7,
                    // normalized. The location turns about the rotation center by the same change.
                    float newRotation = (float)GraphicMath.NormalizeAngle(GraphicMath.Round(primaryDims.Rotation - dx));
                    PointF rotatedPoint = GraphicMath.RotatePoint(rotationCenter, primaryDims.Location, newRotation - primaryDims.Rotation);
                    primaryDims.Rotation = newRotation;
                    primaryDims.Location = rotatedPoint;

                    UpdateMaskRegions();
                }
                finally
                {
                    PrimaryRegionEditEnd();
                }
            }
            else if (editMode == SolmetorEditFlags.Bend)
            {
                try
                {
                    PrimaryRegionEditStart();

                    var bendCenter = primaryDims.GetBendCenter();
                    // The curve drops by dx and is clamped to ±GetPhiMax. The rotation moves by
                    // half the opposite change, so the middle direction holds. Example: curve 20,
                    // rotation 0 and dx -10 give curve 30 and rotation -5 (normalized), if 30 is
                    // within the limit.
                    float newCurve = GraphicMath.Round(primaryDims.Curve - dx);
                    float maxCurve = primaryDims.GetPhiMax();
                    if (newCurve > maxCurve) { newCurve = maxCurve; }
                    if (newCurve < -maxCurve) { newCurve = -maxCurve; }
                    float newRotAngle = (float)GraphicMath.NormalizeAngle(primaryDims.Rotation - (newCurve - primaryDims.Curve) / 2);

                    PointF rotatedPoint = GraphicMath.RotatePoint(bendCenter, primaryDims.Location, newRotAngle - primaryDims.Rotation);
                    primaryDims.Curve = newCurve;
                    primaryDims.Rotation = newRotAngle;
                    // Must calculate center after the curve adjust to properly compensate!
                    var newBendCenter = primaryDims.GetBendCenter();
                    primaryDims.Location = new SolmetorImageLocation(primaryDims.Location.Row + (float)(bendCenter.Y - newBendCenter.Y),
                        primaryDims.Location.Column + (float)(bendCenter.X - newBendCenter.X));

                    UpdateMaskRegions();
                }
                finally
                {
                    PrimaryRegionEditEnd();
                }
            }
            else if (editMode == SolmetorEditFlags.EditMask)
            {
                SolmetorGraphicRegion mask = GetMaskRegion(mLastMaskedSelectedIndex);
                if (mask != null)
                {
                    GetMaskRegionOffsets(mask, out float offset0, out float offset1);
                    GetMaskRegionMinMaxOffset(mask, out float min, out float max);

                    // The whole mask moves by dx; an overshoot stops at the neighbor and keeps the
                    // mask's width. Example: 30–40 with min 25 and dx -8 becomes 25–35.
                    if (offset0 + dx < min)
                    {
                        offset0 = min;
                        offset1 = min + mask.Width;
                    }
                    else if (offset1 + dx > max)
                    {
                        offset0 = max - mask.Width;
                        offset1 = max;
                    }
                    else
                    {
                        offset0 += dx;
                        offset1 += dx;
                    }

                    SetMaskRegionOffsets(mask, offset0, offset1);

                    mLastAdjustWasForMask = true;
                }
            }
            else if (editMode == SolmetorEditFlags.AddMask)
            {
                // Moving an endpoint also requires the EditMask mode.
                if (!CanEdit(SolmetorEditFlags.EditMask))
                    return;
                SolmetorGraphicRegion mask = GetMaskRegion(mLastMaskedSelectedIndex);
                if (mask != null)
                {
                    GetMaskRegionOffsets(mask, out float offset0, out float offset1);
                    GetMaskRegionMinMaxOffset(mask, out float min, out float max);

                    if (mLastMaskedSelectedHandle == 0)
                    {
                        // Change offset0 of mask
                        offset0 += dx;
                        offset0 = Math.Max(offset0, min);
                        offset0 = Math.Min(offset0, max);
                    }
                    else
                    {
                        // Change offset1 of mask
                        offset1 += dx;
                        offset1 = Math.Max(offset1, min);
                        offset1 = Math.Min(offset1, max);
                    }

                    // Example: start 30, end 32 and handle 1 with dx -5 give an end of 27 if min
                    // allows. The handle switches to 0 because, after the swap in
                    // UpdateMaskRegion, the moved point is the start.
                    if (offset0 > offset1)
                    {
                        // Need to switch endpoint dragged
                        mLastMaskedSelectedHandle = (mLastMaskedSelectedHandle + 1) % 2;
                    }

                    SetMaskRegionOffsets(mask, offset0, offset1);
                    mLastAdjustWasForMask = true;
                }
            }
        }

        /// <summary>
        /// Stores the selection as an index among masks; a null mask or one that is not found
        /// stores -1. The handle is stored in every case.
        /// </summary>
        public void SetSelectedMask(SolmetorGraphicRegion mask, int handle)
        {
            int idx = -1;

            if (mask != null)
            {
                for (int i = 0; i < MaskRegionCount; i++)
                {
                    if (mask == GetMaskRegion(i))
                    {
                        idx = i;
                        break;
                    }
                }
            }

            mLastMaskedSelectedHandle = handle;
            mLastMaskedSelectedIndex = idx;
        }

        /// <summary>
        /// Must run before the primary changes. A second call during an edit replaces the snapshot
        /// with the current, possibly already changed, state.
        /// </summary>
        private void PrimaryRegionEditStart()
        {
            mOriginalRegion = (SolmetorGraphicMaskedRegion)mMaskedRegion.Clone();
        }

        /// <summary>
        /// Ends the edit; UpdateMaskRegions does nothing until the next start.
        /// </summary>
        private void PrimaryRegionEditEnd()
        {
            mOriginalRegion = null;
        }

        private void PrimaryRegionAdjustStart(object sender, System.EventArgs e)
        {
            PrimaryRegionEditStart();
        }

        private void PrimaryRegionAdjustEnd(object sender, System.EventArgs e)
        {
            PrimaryRegionEditEnd();
        }

        private void PrimaryRegionAdjusted(object sender, System.EventArgs e)
        {
            UpdateMaskRegions();
        }

        /// <summary>
        /// The maximum applies only when MaximumSize is non-empty, and the minimum is applied after
        /// it, so the minimum wins if the two conflict. Example: with minimum 2, a height of 1
        /// becomes 2.
        /// </summary>
        private float LimitHeight(float height)
        {
            if (!MaximumSize.IsEmpty)
            {
                if (height > MaximumSize.Height)
                {
                    height = MaximumSize.Height;
                }
            }
            if (height < MinimumSize.Height)
            {
                height = MinimumSize.Height;
            }
            return height;
        }

        private float LimitWidth(float width)
        {
            // Same rule as LimitHeight, applied to the widths.
            if (!MaximumSize.IsEmpty)
            {
                if (width > MaximumSize.Width)
                {
                    width = MaximumSize.Width;
                }
            }
            if (width < MinimumSize.Width)
            {
                width = MinimumSize.Width;
            }
            return width;
        }

        /// <summary>
        /// Moves the primary by fractional amounts without rounding, unlike the keyboard Adjustment
        /// mode, and re-lays the masks the same way.
        /// </summary>
        public void Translate(float dx, float dy)
        {
            try
            {
                var primaryDims = GetPrimaryRegionDimensions();
                PrimaryRegionEditStart();

                primaryDims.Location = new SolmetorImageLocation(primaryDims.Location.Row + dy, primaryDims.Location.Column + dx);

                UpdateMaskRegions();
            }
            finally
            {
                PrimaryRegionEditEnd();
            }
        }
    }
}
