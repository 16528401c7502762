/*
 * Keeps the geometry graphics shown on a 3D display and mirrors them into the display's renderer;
 * each geometry is tied to one vision-data graphic and one named group. Add first checks that the
 * vision data is already in the display's vision-data container, then records the geometry and
 * draws it at once only if that vision data currently has a renderer ID. update computes the
 * transform from the geometry's space into the display space and then adds, updates or removes the
 * renderer graphic. It runs on Add, on the geometry's change events, and when the vision-data
 * container calls UpdateByVisionData. That container also calls MakeLostAndFoundByVisionData and
 * RemoveGeometriesByVisionData when its own graphics are dropped or removed.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.VisionPro3D
{
    internal class Cog3DGeometryGraphicContainer
    {
        /// <summary>
        /// The owning display; it supplies the vision-data container, the display space name, the
        /// drawing switch and the renderer (DisplayImpl) that holds the drawn graphics.
        /// </summary>
        private Cog3DDisplayV2Impl mDisplay;
        private List<Cog3DGeometryGraphicBase> mGeometryGraphics;
        /// <summary>
        /// Parallel to mGeometryGraphics: entry i is the renderer ID of geometry i, or -1 when it
        /// is not drawn ("lost and found"). Every add and remove changes both lists at the same
        /// index.
        /// </summary>
        private List<long> mGeometryGraphicIDs;
        /// <summary>
        /// Renderer group key per lower-cased group name, created by CreateGeometryGraphicsGroup
        /// the first time the name is used.
        /// </summary>
        private Dictionary<string, long> mGroupKeys;
        /// <summary>
        /// Geometries per lower-cased group name; Add puts each geometry in exactly one group.
        /// </summary>
        private Dictionary<string, List<Cog3DGeometryGraphicBase>> mGroups;
        /// <summary>
        /// The vision-data graphic each geometry was added with; update reads it to resolve the
        /// geometry's space and get the transform.
        /// </summary>
        private Dictionary<Cog3DGeometryGraphicBase, Cog3DVisionDataGraphicBase> mGeometryVisionData;

        internal Cog3DGeometryGraphicContainer(Cog3DDisplayV2Impl display)
        {
            mDisplay = display;
            mGeometryGraphics = new List<Cog3DGeometryGraphicBase>();
            mGeometryGraphicIDs = new List<long>();
            mGroups = new Dictionary<string, List<Cog3DGeometryGraphicBase>>();
            mGroupKeys = new Dictionary<string, long>();
            mGeometryVisionData = new Dictionary<Cog3DGeometryGraphicBase, Cog3DVisionDataGraphicBase>();
        }

        internal int Count
        {
            get
            {
                return mGeometryGraphics.Count;
            }
        }

        internal Cog3DGeometryGraphicBase this[int index]
        {
            get
            {
                // Throws ArgumentOutOfRangeException for an index below 0 or at or above Count.
                checkIndexValidity(index);
                return mGeometryGraphics[index];
            }
        }

        internal void Add(Cog3DGeometryGraphicBase geometry, Cog3DVisionDataGraphicBase visionData, string groupName = "__default")
        {
            if (geometry == null)
            {
                throw new ArgumentNullException("geometry");
            }
            if (visionData == null)
            {
                throw new ArgumentNullException("visionData");
            }
            if (string.IsNullOrEmpty(groupName) || string.IsNullOrWhiteSpace(groupName))
            {
                throw new ArgumentException("Group name must be a valid, non-empty, non-whitespace String.");
            }
            if (mGeometryGraphics.Contains(geometry))
            {
                throw new ArgumentException("Item is already in the container");
            }
            // GetID returns -1 both for vision data not in the display and for vision data added
            // but not drawn, so IndexOf is needed to tell the two apart; only the first case is
            // rejected.
            var visionDataID = mDisplay.VisionDataGraphics.GetID(visionData);
            var visionDataIndex = mDisplay.GetVisionDataGraphics().IndexOf(visionData);
            if (visionDataID == -1 && visionDataIndex == -1)
            {
                throw new ArgumentException("VisionData has not been added to the display yet. Add the VisionData to the display before adding any related geometry graphic");
            }

            // Lower-casing makes group names case-insensitive: "Parts" and "parts" share one group
            // and one renderer key.
            groupName = groupName.ToLower();
            List<Cog3DGeometryGraphicBase> group = null;
            long groupKey;
            if (!mGroups.ContainsKey(groupName))
            {
                group = new List<Cog3DGeometryGraphicBase>();
                groupKey = mDisplay.DisplayImpl.CreateGeometryGraphicsGroup(groupName);
                mGroups.Add(groupName, group);
                mGroupKeys.Add(groupName, groupKey);
            }
            else
            {
                group = mGroups[groupName];
                groupKey = mGroupKeys[groupName];
            }

            mGeometryGraphics.Add(geometry);
            // A new geometry starts with ID -1; update replaces it with a renderer ID if a
            // transform to the display space is found.
            mGeometryGraphicIDs.Add(-1);
            group.Add(geometry);
            mGeometryVisionData.Add(geometry, visionData);

            // While the vision data is not drawn (ID -1), the geometry stays lost and found until
            // the vision-data container draws it and calls UpdateByVisionData.
            if (visionDataID != -1)
            {
                update(geometry);
                mDisplay.DisplayImpl.Update();
            }

            // Handlers are attached only after the geometry is in both lists and the dictionary,
            // because geometryStateChanged looks it up in all of them.
            registerChangedEvents(geometry);
        }

        internal void Clear()
        {
            foreach (var graphic in mGeometryGraphics)
            {
                // Detaching the handlers stops later changes to these geometries from reaching
                // update.
                unregisterChangedEvents(graphic);
            }
            mGroups.Clear();
            mGroupKeys.Clear();
            mGeometryGraphicIDs.Clear();
            mGeometryGraphics.Clear();
            mGeometryVisionData.Clear();
        }

        /// <summary>
        /// Re-runs update for every geometry tied to the given vision data; since each update
        /// re-derives the transform, a geometry may be added, moved or dropped to lost and found.
        /// The renderer refresh is left to the caller.
        /// </summary>
        internal void UpdateByVisionData(Cog3DVisionDataGraphicBase visionDataGraphic)
        {
            foreach (var geometry in mGeometryVisionData.Keys)
            {
                if (mGeometryVisionData[geometry] == visionDataGraphic)
                {
                    update(geometry);
                }
            }
        }

        internal void Remove(Cog3DGeometryGraphicBase geometry)
        {
            if (geometry == null)
            {
                throw new ArgumentNullException("Geometry is null");
            }
            int gIndex = mGeometryGraphics.IndexOf(geometry);
            if (gIndex == -1)
            {
                throw new ArgumentException("Item is not in the container");
            }
            RemoveByIndex(gIndex);
        }

        internal void RemoveByIndex(int index)
        {
            checkIndexValidity(index);
            Cog3DGeometryGraphicBase geometry = mGeometryGraphics[index];
            long geometryID = mGeometryGraphicIDs[index];
            unregisterChangedEvents(geometry);
            // A lost-and-found geometry has no renderer graphic, so there is nothing to remove
            // from the renderer.
            if (geometryID != -1)
            {
                mDisplay.DisplayImpl.RemoveGraphic(geometryID);
            }
            mGeometryGraphics.RemoveAt(index);
            mGeometryGraphicIDs.RemoveAt(index);
            // Scans every group instead of looking up the owning one; the geometry is in at most
            // one, and Remove on the others just returns false.
            for (int i = 0; i < mGroups.Count; i++)
            {
                mGroups.Values.ElementAt(i).Remove(geometry);
            }
            mGeometryVisionData.Remove(geometry);
            mDisplay.DisplayImpl.Update();
        }

        internal void RemoveGeometriesByVisionData(Cog3DVisionDataGraphicBase visionDataGraphic)
        {
            // Drawing is turned off for the batch and back on after it, around several
            // RemoveByIndex calls that each call DisplayImpl.Update.
            mDisplay.EnableDrawing = false;
            var indexList =
                mGeometryVisionData.Keys.Where(x => { return mGeometryVisionData[x] == visionDataGraphic; }).Select(x => { return mGeometryGraphics.IndexOf(x); }).ToList();
            // Removing from the highest index down keeps the remaining indices valid: for [1, 4],
            // removing 4 first leaves 1 in place, while removing 1 first would shift the other
            // item to index 3.
            indexList.Sort();
            for (int i = indexList.Count - 1; i >= 0; i--)
            {
                RemoveByIndex(indexList[i]);
            }
            mDisplay.EnableDrawing = true;
        }

        /// <summary>
        /// Returns a new list so callers cannot change the container's contents or order through
        /// it.
        /// </summary>
        internal List<Cog3DGeometryGraphicBase> GetGeometryGraphics()
        {
            List<Cog3DGeometryGraphicBase> geometries = new List<Cog3DGeometryGraphicBase>();
            foreach (var graphic in mGeometryGraphics)
            {
                geometries.Add(graphic);
            }
            return geometries;
        }

        /// <summary>
        /// An empty, whitespace or unknown name gives an empty list instead of throwing; the name
        /// is lower-cased to match how Add stored it.
        /// </summary>
        internal List<Cog3DGeometryGraphicBase> GetGeometryGraphicsByGroup(string groupName)
        {
            List<Cog3DGeometryGraphicBase> geometries = new List<Cog3DGeometryGraphicBase>();
            if (string.IsNullOrEmpty(groupName) || string.IsNullOrWhiteSpace(groupName))
            {
                return geometries;
            }
            groupName = groupName.ToLower();
            if (!mGroups.ContainsKey(groupName))
            {
                return geometries;
            }
            foreach (var graphic in mGroups[groupName])
            {
                geometries.Add(graphic);
            }
            return geometries;
        }

        /// <summary>
        /// Geometries with ID -1: added but not drawn, because their vision data is not drawn or no
        /// transform to the display space was found.
        /// </summary>
        internal List<Cog3DGeometryGraphicBase> GetLostAndFoundGeometryGraphics()
        {
            List<Cog3DGeometryGraphicBase> geometries = new List<Cog3DGeometryGraphicBase>();
            for (int i = 0; i < mGeometryGraphicIDs.Count; i++)
            {
                if (mGeometryGraphicIDs[i] == -1)
                {
                    geometries.Add(mGeometryGraphics[i]);
                }
            }
            return geometries;
        }

        /// <summary>
        /// Drops each dependent geometry's renderer graphic and sets its ID to -1 while keeping it
        /// in the container, so a later UpdateByVisionData can draw it again. Only list entries are
        /// written, so enumerating the dictionary keys stays valid.
        /// </summary>
        internal void MakeLostAndFoundByVisionData(Cog3DVisionDataGraphicBase visionDataGraphic)
        {
            foreach (var geometry in mGeometryVisionData.Keys)
            {
                if (mGeometryVisionData[geometry] == visionDataGraphic)
                {
                    var index = mGeometryGraphics.IndexOf(geometry);
                    var id = mGeometryGraphicIDs[index];
                    if (id != -1)
                    {
                        mDisplay.DisplayImpl.RemoveGraphic(id);
                        mGeometryGraphicIDs[index] = -1;
                    }
                }
            }
        }

        private void registerChangedEvents(Cog3DGeometryGraphicBase geometry)
        {
            geometry.Changed += Cog3DGeometryGraphicBaseChanged;
            geometry.GeometryChanged += Cog3DGeometryGraphicBaseGeometryChanged;
        }

        private void unregisterChangedEvents(Cog3DGeometryGraphicBase geometry)
        {
            geometry.Changed -= Cog3DGeometryGraphicBaseChanged;
            geometry.GeometryChanged -= Cog3DGeometryGraphicBaseGeometryChanged;
        }

        /// <summary>
        /// Changed and GeometryChanged both lead to the same full update and renderer refresh.
        /// </summary>
        private void Cog3DGeometryGraphicBaseChanged(object sender, CogChangedEventArgs e)
        {
            geometryStateChanged(sender as Cog3DGeometryGraphicBase);
        }

        private void Cog3DGeometryGraphicBaseGeometryChanged(object sender, CogChangedEventArgs e)
        {
            geometryStateChanged(sender as Cog3DGeometryGraphicBase);
        }

        private void geometryStateChanged(Cog3DGeometryGraphicBase geometry)
        {
            update(geometry);
            mDisplay.DisplayImpl.Update();
        }

        /// <summary>
        /// Three outcomes: transform found and already drawn gives UpdateGeometryGraphic with the
        /// same ID; found but not drawn gives AddGeometryGraphic under the group's key and stores
        /// the new ID; not found removes any drawn graphic and resets the ID to -1.
        /// </summary>
        private void update(Cog3DGeometryGraphicBase geometry)
        {
            var index = mGeometryGraphics.IndexOf(geometry);
            var geometryID = mGeometryGraphicIDs[index];
            var visionData = mGeometryVisionData[geometry];
            ICog3DTransform xfrom = getGeometryXForm(visionData, geometry.SelectedSpaceName3D, mDisplay.DisplaySpaceName3D);
            if (xfrom != null)
            {
                if (geometryID != -1)
                {
                    mDisplay.DisplayImpl.UpdateGeometryGraphic(geometryID, geometry, xfrom);
                }
                else
                {
                    // Key of the first group that contains the geometry; stays -1 if none does.
                    long groupKey = -1;
                    foreach (var groupName in mGroups.Keys)
                    {
                        if (mGroups[groupName].Contains(geometry))
                        {
                            groupKey = mGroupKeys[groupName];
                            break;
                        }
                    }
                    geometryID = mDisplay.DisplayImpl.AddGeometryGraphic(groupKey, geometry, xfrom);
                    mGeometryGraphicIDs[index] = geometryID;
                }
            }
            else
            {
                if (geometryID != -1)
                {
                    mDisplay.DisplayImpl.RemoveGraphic(geometryID);
                    mGeometryGraphicIDs[index] = -1;
                }
            }
        }

        private ICog3DTransform getGeometryXForm(Cog3DVisionDataGraphicBase visionData, string geometrySelectedSpaceName3D, string displaySpaceName3D)
        {
            ICog3DTransform result = null;
            // "." means the geometry uses the space selected on its vision data. For example,
            // geometry ".", vision data "A" and display "A" return a new Cog3DTransformLinear
            // without consulting the space tree.
            if (geometrySelectedSpaceName3D == ".")
            {
                geometrySelectedSpaceName3D = visionData.SelectedSpaceName3D;
            }
            if (geometrySelectedSpaceName3D == displaySpaceName3D)
            {
                return new Cog3DTransformLinear();
            }
            try
            {
                // Asks the vision data for the transform, passing the display space name first and
                // the geometry space second. A name missing from the tree yields null, which
                // update treats as not displayable.
                result = visionData.GetTransform3D(displaySpaceName3D, geometrySelectedSpaceName3D);
            }
            catch (CogSpaceTreeNameNotInTreeException)
            {
                result = null;
            }
            return result;
        }

        private void checkIndexValidity(int index)
        {
            if (index < 0 || index >= mGeometryGraphics.Count)
            {
                throw new ArgumentOutOfRangeException("Invalid index");
            }
        }

    }
}
