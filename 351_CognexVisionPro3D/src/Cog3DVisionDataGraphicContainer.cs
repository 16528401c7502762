/*
 * Keeps the vision-data graphics shown on a 3D display, each in one named group, and mirrors them
 * into the display's renderer. Each entry has a renderer ID, or -1 while it cannot be placed in
 * the display space (lost and found). update tries to add or update the renderer graphic. When a
 * space-tree name is not found, it removes the drawn graphic and has the geometry container drop
 * the dependent geometries to lost and found; when it succeeds, it can ask that container to
 * redraw them. The geometry container uses GetID and GetVisionDataGraphics to accept only
 * geometries whose vision data was added first, and removing a vision-data graphic here also
 * removes its geometries there.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.VisionPro3D
{
    internal class Cog3DVisionDataGraphicContainer
    {
        private Cog3DDisplayV2Impl mDisplay;
        private List<Cog3DVisionDataGraphicBase> mVisionDataGraphics;
        /// <summary>
        /// Parallel to mVisionDataGraphics: entry i is the renderer ID of item i, or -1 when it is
        /// not drawn.
        /// </summary>
        private List<long> mVisionDataGraphicIDs;
        /// <summary>
        /// Renderer group key per lower-cased group name, created by CreateVisionDataGraphicsGroup
        /// on first use.
        /// </summary>
        private Dictionary<string, long> mGroupKeys;
        private Dictionary<string, List<Cog3DVisionDataGraphicBase>> mGroups;

        internal Cog3DVisionDataGraphicContainer(Cog3DDisplayV2Impl display)
        {
            mDisplay = display;
            mVisionDataGraphics = new List<Cog3DVisionDataGraphicBase>();
            mVisionDataGraphicIDs = new List<long>();
            mGroups = new Dictionary<string, List<Cog3DVisionDataGraphicBase>>();
            mGroupKeys = new Dictionary<string, long>();
        }

        internal void Add(Cog3DVisionDataGraphicBase item, string groupName = "__default")
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (string.IsNullOrEmpty(groupName) || string.IsNullOrWhiteSpace(groupName))
            {
                throw new ArgumentException("Group name must be a valid, non-empty, non-whitespace String.");
            }
            if (mVisionDataGraphics.Contains(item))
            {
                throw new ArgumentException("Item is already in the container");
            }
            // Lower-casing makes group names case-insensitive, matching the lookups in
            // GetVisionDataGraphicsByGroup.
            groupName = groupName.ToLower();
            List<Cog3DVisionDataGraphicBase> group = null;
            long groupKey;
            if (!mGroups.ContainsKey(groupName))
            {
                group = new List<Cog3DVisionDataGraphicBase>();
                groupKey = mDisplay.DisplayImpl.CreateVisionDataGraphicsGroup(groupName);
                mGroups.Add(groupName, group);
                mGroupKeys.Add(groupName, groupKey);
            }
            else
            {
                group = mGroups[groupName];
                groupKey = mGroupKeys[groupName];
            }
            mVisionDataGraphics.Add(item);
            // Starting at -1 makes update take the add branch for the first draw.
            mVisionDataGraphicIDs.Add(-1);
            group.Add(item);
            // updateGeometry is true here, but it is read only on the update branch; on the add
            // branch, success itself switches on the dependent-geometry refresh.
            update(item, true, false);
            mDisplay.DisplayImpl.Update();
            registerChangedEvents(item);
        }

        internal int Count
        {
            get
            {
                return mVisionDataGraphics.Count;
            }
        }

        internal Cog3DVisionDataGraphicBase this[int index]
        {
            get
            {
                // An index outside 0..Count-1 makes the List indexer throw
                // ArgumentOutOfRangeException.
                return mVisionDataGraphics[index];
            }
        }

        private void registerChangedEvents(Cog3DVisionDataGraphicBase item)
        {
            item.Changed += Cog3DVisionDataGraphicBaseChanged;
            item.CoordinateSpaceTree3DChanged += Cog3DVisionDataGraphicBaseCoordinateSpaceTree3DChanged;
        }

        private void unregisterChangedEvents(Cog3DVisionDataGraphicBase item)
        {
            item.Changed -= Cog3DVisionDataGraphicBaseChanged;
            item.CoordinateSpaceTree3DChanged -= Cog3DVisionDataGraphicBaseCoordinateSpaceTree3DChanged;
        }

        /// <summary>
        /// A space-tree change can alter the transforms of the geometries tied to this vision data,
        /// so those are refreshed too; a plain Changed event refreshes only the vision-data
        /// graphic.
        /// </summary>
        private void Cog3DVisionDataGraphicBaseCoordinateSpaceTree3DChanged(object sender, CogChangedEventArgs e)
        {
            visionDataChanged(sender as Cog3DVisionDataGraphicBase, true);
        }

        private void Cog3DVisionDataGraphicBaseChanged(object sender, CogChangedEventArgs e)
        {
            visionDataChanged(sender as Cog3DVisionDataGraphicBase, false);
        }

        private void visionDataChanged(Cog3DVisionDataGraphicBase visionData, bool updateDependentShapeGraphics)
        {
            update(visionData, false, updateDependentShapeGraphics);
            mDisplay.DisplayImpl.Update();
        }

        /// <summary>
        /// updateGeometry is passed to UpdateVisionDataGraphic only when the item is already drawn.
        /// updateDependentGeometryGraphics decides whether the geometries tied to this vision data
        /// are recomputed after a success.
        /// </summary>
        private void update(Cog3DVisionDataGraphicBase visionDataGraphic, bool updateGeometry, bool updateDependentGeometryGraphics)
        {
            var index = mVisionDataGraphics.IndexOf(visionDataGraphic);
            var visionDataID = mVisionDataGraphicIDs[index];
            bool visionDataAddOrUpdateSucccessful = false;
            if (visionDataID != -1)
            {
                try
                {
                    mDisplay.DisplayImpl.UpdateVisionDataGraphic(visionDataID, visionDataGraphic, mDisplay.DisplaySpaceName3D, mDisplay.ResolutionInternal, updateGeometry);
                    visionDataAddOrUpdateSucccessful = true;
                }
                catch (CogSpaceTreeNameNotInTreeException)
                {
                }
            }
            else
            {
                // Key of the first group containing the item; stays -1 if none does.
                long groupKey = -1;
                foreach (var groupName in mGroups.Keys)
                {
                    if (mGroups[groupName].Contains(visionDataGraphic))
                    {
                        groupKey = mGroupKeys[groupName];
                        break;
                    }
                }
                try
                {
                    visionDataID = mDisplay.DisplayImpl.AddVisionDataGraphic(groupKey, visionDataGraphic, mDisplay.DisplaySpaceName3D, mDisplay.ResolutionInternal);
                    mVisionDataGraphicIDs[index] = visionDataID;
                    visionDataAddOrUpdateSucccessful = true;
                    // A newly drawn vision data can make its lost-and-found geometries drawable,
                    // so they are always refreshed after a successful add.
                    updateDependentGeometryGraphics = true;
                }
                catch (CogSpaceTreeNameNotInTreeException)
                {
                }
            }
            // A failed update keeps the old ID in visionDataID, so that renderer graphic is
            // removed and the item and its geometries become lost and found. A failed add leaves
            // -1, so there is nothing to remove.
            if (!visionDataAddOrUpdateSucccessful)
            {
                if (visionDataID != -1)
                {
                    mDisplay.DisplayImpl.RemoveGraphic(visionDataID);
                    mVisionDataGraphicIDs[index] = -1;
                    mDisplay.Graphics.MakeLostAndFoundByVisionData(visionDataGraphic);
                }
            }
            else
            {
                if (updateDependentGeometryGraphics)
                {
                    mDisplay.Graphics.UpdateByVisionData(visionDataGraphic);
                }
            }
        }

        internal void Clear()
        {
            mDisplay.EnableDrawing = false;
            // Removing from the last index down keeps each index valid; each RemoveByIndex also
            // removes the item's geometries from the geometry container.
            for (int i = mVisionDataGraphics.Count - 1; i >= 0; i--)
            {
                RemoveByIndex(i);
            }
            mDisplay.EnableDrawing = true;
            // RemoveByIndex empties the group lists but leaves their names and keys in place, so
            // the dictionaries are cleared here.
            mGroups.Clear();
            mGroupKeys.Clear();
            mVisionDataGraphicIDs.Clear();
            mVisionDataGraphics.Clear();
        }

        internal void UpdateAll(bool updateGeometry, bool updateDependentShapeGraphics)
        {
            // Each item is updated in turn; the renderer is refreshed once after all of them
            // rather than once per item.
            for (int i = 0; i < mVisionDataGraphics.Count; i++)
            {
                update(mVisionDataGraphics[i], updateGeometry, updateDependentShapeGraphics);
            }
            mDisplay.DisplayImpl.Update();
        }

        /// <summary>
        /// Returns -1 both when the item is not here and when it is here but not drawn; callers use
        /// IndexOf on GetVisionDataGraphics to tell these apart.
        /// </summary>
        internal long GetID(Cog3DVisionDataGraphicBase visionData)
        {
            var index = mVisionDataGraphics.IndexOf(visionData);
            if (index == -1)
            {
                return -1;
            }
            return mVisionDataGraphicIDs[index];
        }

        /// <summary>
        /// Reverse lookup from renderer ID to item; returns null when no entry holds that ID.
        /// </summary>
        internal Cog3DVisionDataGraphicBase GetVisionDataGraphicByID(long id)
        {
            var index = mVisionDataGraphicIDs.IndexOf(id);
            if (index == -1)
            {
                return null;
            }
            return mVisionDataGraphics[index];
        }

        internal void Remove(Cog3DVisionDataGraphicBase visionData)
        {
            if (visionData == null)
            {
                throw new ArgumentNullException("VisionData is null");
            }
            int vdIndex = mVisionDataGraphics.IndexOf(visionData);
            if (vdIndex == -1)
            {
                throw new ArgumentException("Item is not in the container");
            }
            RemoveByIndex(vdIndex);
        }

        internal void RemoveByIndex(int index)
        {
            checkIndexValidity(index);
            Cog3DVisionDataGraphicBase visionData = mVisionDataGraphics[index];
            long visionDataID = mVisionDataGraphicIDs[index];
            // Handlers are detached first so no change event runs update on an item that is being
            // removed.
            unregisterChangedEvents(visionData);
            // Dependent geometries are removed from the geometry container and the renderer before
            // the vision data itself.
            mDisplay.Graphics.RemoveGeometriesByVisionData(visionData);
            if (visionDataID != -1)
            {
                mDisplay.DisplayImpl.RemoveGraphic(visionDataID);
            }
            mVisionDataGraphics.RemoveAt(index);
            mVisionDataGraphicIDs.RemoveAt(index);
            // Scans every group; the item is in at most one, and Remove on the others just returns
            // false.
            for (int i = 0; i < mGroups.Count; i++)
            {
                mGroups.Values.ElementAt(i).Remove(visionData);
            }
            mDisplay.DisplayImpl.Update();
        }

        private void checkIndexValidity(int index)
        {
            if (index < 0 || index >= mVisionDataGraphics.Count)
            {
                throw new ArgumentOutOfRangeException("Invalid index");
            }
        }

        internal List<Cog3DVisionDataGraphicBase> GetVisionDataGraphics()
        {
            List<Cog3DVisionDataGraphicBase> visionDatas = new List<Cog3DVisionDataGraphicBase>();
            foreach (var graphic in mVisionDataGraphics)
            {
                visionDatas.Add(graphic);
            }
            return visionDatas;
        }

        /// <summary>
        /// An empty, whitespace or unknown name gives an empty list instead of throwing.
        /// </summary>
        internal List<Cog3DVisionDataGraphicBase> GetVisionDataGraphicsByGroup(string groupName)
        {
            List<Cog3DVisionDataGraphicBase> visionDatas = new List<Cog3DVisionDataGraphicBase>();
            if (string.IsNullOrEmpty(groupName) || string.IsNullOrWhiteSpace(groupName))
            {
                return visionDatas;
            }
            groupName = groupName.ToLower();
            if (!mGroups.ContainsKey(groupName))
            {
                return visionDatas;
            }
            foreach (var graphic in mGroups[groupName])
            {
                visionDatas.Add(graphic);
            }
            return visionDatas;
        }

        /// <summary>
        /// Items with ID -1: added, but their last add or update failed because a space-tree name
        /// was not found.
        /// </summary>
        internal List<Cog3DVisionDataGraphicBase> GetLostAndFoundVisionDataGraphics()
        {
            List<Cog3DVisionDataGraphicBase> visionDatas = new List<Cog3DVisionDataGraphicBase>();
            for (int i = 0; i < mVisionDataGraphicIDs.Count; i++)
            {
                if (mVisionDataGraphicIDs[i] == -1)
                {
                    visionDatas.Add(mVisionDataGraphics[i]);
                }
            }
            return visionDatas;
        }
    }
}
