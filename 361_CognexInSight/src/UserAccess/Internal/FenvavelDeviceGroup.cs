/*
 * Models the device directory as a tree of groups, each holding its own devices and subgroups; the
 * root is the group built without a parent. The read methods walk the tree depth first. They
 * collect all descendant devices, find a device by predicate or by PhysicalID, gather devices of
 * the ISProductID product type into a caller's list, and build the group-name path to a device.
 * Clone rebuilds the tree from new group and device objects. DeviceGroupCompare matches two trees
 * by name, UID and parent name, then by their devices and subgroups in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.InSight.UserAccess.Internal
{
    class FenvavelDeviceGroup : ISolmetorDeviceGroup, ICloneable
    {
        private string _name;
        private readonly FenvavelDeviceGroup _parent;

        public FenvavelDeviceGroup(string id, string name, FenvavelDeviceGroup parent)
        {
            UID = id;
            _name = name;
            _parent = parent;
            SubGroups = new List<FenvavelDeviceGroup>();
            Devices = new List<FenvavelDevice>();
        }

        internal string UID { get; private set; }

        /// <summary>
        /// Settable lists; Copy and Clone assign fresh lists to each copy before filling them.
        /// </summary>
        internal List<FenvavelDeviceGroup> SubGroups { get; set; }

        internal List<FenvavelDevice> Devices { get; set; }

        #region ISolmetorDeviceGroup Members

        public string Name { get { return _name; } 
        
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// A group is the root exactly when it was constructed with a null parent.
        /// </summary>
        public bool IsRoot { get { return _parent == null; } }

        public ISolmetorDeviceGroup ParentGroup { get { return _parent ?? null; } }

        public List<ISolmetorDeviceGroup> ChildrenGroups
        {
            get
            {
                // ConvertAll returns a new list on each call, so callers can change the result
                // without touching SubGroups.
                return this.SubGroups.ConvertAll<ISolmetorDeviceGroup>(g => g);
            }
        }

        public List<ISolmetorFenvavelDevice> ChildrenDevices
        {
            get
            {
                // A fresh list each call; GetAllDeviceDecendants relies on this when it appends to
                // the returned list.
                var lst = this.Devices.ConvertAll<ISolmetorFenvavelDevice>(d => d);

                return lst;
            }
        }
        #endregion

        /// <summary>
        /// Depth first: this group's own devices come first, then each subgroup's full set in
        /// SubGroups order. For a root holding device D1 and subgroup G holding D2, the result is
        /// D1, D2.
        /// </summary>
        static private List<ISolmetorFenvavelDevice> GetAllDeviceDecendants(ISolmetorDeviceGroup group)
        {
            var list = group.ChildrenDevices;
            foreach (var grp in group.ChildrenGroups)
            {
                var inner = GetAllDeviceDecendants(grp);
                list.AddRange(inner);
            }
            return list;
        }

        public List<ISolmetorFenvavelDevice> GetAllDeviceDecendants()
        {            
            var list = GetAllDeviceDecendants(this);
            return list;
        }

        /// <summary>
        /// Returns the first match in depth-first order, checking a group's own devices before its
        /// subgroups, or null when nothing matches.
        /// </summary>
        internal FenvavelDevice GetDevice(Predicate<FenvavelDevice> byValue)
        {
            var device = this.Devices.Find(byValue);
            if (device != null)
            {
                return device;
            }

            foreach (var instance in this.SubGroups)
            {
                device = instance.GetDevice(byValue);
                if (device != null)
                {
                    return device;
                }
            }

            return null;
        }

        /// <summary>
        /// Appends to the given list instead of returning one, so the recursion fills the same
        /// list; each entry records its direct group's UID as ParentUID.
        /// </summary>
        internal void GetInSightDevices(List<InSightProxy> list)
        {
            if (list == null)
            {
                list = new List<InSightProxy>();
            }
            foreach (var device in this.Devices)
            {
                if (device.ProductType == FenvavelAccess.ISProductID)
                {
                    list.Add(new InSightProxy{ Name = device.Name, ParentUID = this.UID, UID = device.UID, IpAddress = device.IpAddress, PhysicalID = device.PhysicalID});
                }
            }
            foreach (var group in this.SubGroups)
            {
                group.GetInSightDevices(list);
            }
        }

        // Returns the group path to the sensor, with the server host in place of the root group.
        public List<String> GetPath(Uri fenvavelServer, string sensorId)
        {
            // Stack.ToArray yields the top of the stack first, so the reversal restores
            // root-to-device order before the root name is removed. For a device in
            // root/Line1/Cell2 the result is host, Line1, Cell2. When the device is not found the
            // stack ends empty, and the result holds only the host.
            var answer = new List<string>();
            var stack = new Stack<string>();

            FindPath(sensorId, stack);
            answer.AddRange(stack.ToArray());
            answer.Reverse();
            if (answer.Count > 0)
            {
                answer.RemoveAt(0); // remove the root, we replace it with IpAddress or Host name.
            }

            answer.Insert(0, fenvavelServer.Host);
            return answer;
        }

        /// <summary>
        /// Walks the tree attempting to find the device.
        /// </summary>
        /// <returns>null if the device is not found</returns>
        public string FindName(string id)
        {
            // Matches PhysicalID with case-sensitive equality. A subgroup's answer counts only if
            // it is non-empty, so a match whose name is empty lets the search continue into later
            // subgroups.
            var device = this.ChildrenDevices.Find(d => d.PhysicalID == id);
            if (device != null)
            {
                return device.Name;
            }
            string name = null;
            foreach (var grp in this.ChildrenGroups)
            {
                // ChildrenGroups is built from SubGroups, so every element is a
                // FenvavelDeviceGroup and the cast holds.
                name = ((FenvavelDeviceGroup)grp).FindName(id);
                if (!String.IsNullOrEmpty(name))
                {
                    break;
                }
            }

            return name;
        }

        /// <summary>
        /// Pushes this group's name on entry and pops it only when neither its devices nor any
        /// subgroup holds the id. On success, the stack therefore holds exactly the group names
        /// from the root to the device's group. The PhysicalID match here ignores case.
        /// </summary>
        private bool FindPath(string id, Stack<string> path)
        {
            path.Push(this.Name);
            if (this.ChildrenDevices.Exists(d => String.Compare(d.PhysicalID, id, true) == 0))
            {
                return true;
            }
            bool found = false;
            foreach (var group in this.ChildrenGroups)
            {
                if (((FenvavelDeviceGroup)group).FindPath(id, path))
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                path.Pop();
            }

            return found;
        }
        #region ICloneabe Members

        /// <summary>
        /// Builds a separate tree of new group and device objects, copying names, UIDs and device
        /// values.
        /// </summary>
        public object Clone()
        {
            var copy = new FenvavelDeviceGroup(this.UID, this.Name, this);
                copy.Devices = new List<FenvavelDevice>();
                copy.SubGroups = new List<FenvavelDeviceGroup>();

                this.Devices.ForEach(d => copy.Devices.Add(d.Copy(copy)));
                this.SubGroups.ForEach(g => copy.SubGroups.Add(g.Copy(copy)));

                return copy;
        }

        /// <summary>
        /// Recursive step of Clone: each copied device and subgroup gets the new copy as its
        /// parent, so parent links in the copied subtree point into the new tree.
        /// </summary>
        private FenvavelDeviceGroup Copy(FenvavelDeviceGroup newParent)
        {
            var copy = new FenvavelDeviceGroup(this.UID, this.Name, newParent);
            copy.Devices = new List<FenvavelDevice>();
            copy.SubGroups = new List<FenvavelDeviceGroup>();

            this.Devices.ForEach(d => copy.Devices.Add(d.Copy(copy)));
            this.SubGroups.ForEach(g => copy.SubGroups.Add(g.Copy(copy)));

            return copy;
        }

        #endregion

        /// <summary>
        /// Delegates to DeviceGroupCompare, so the result depends on both groups' parent names and
        /// on the order of their devices and subgroups.
        /// </summary>
        internal bool Compare(FenvavelDeviceGroup grp)
        {
            DeviceGroupCompare compare = new DeviceGroupCompare();
            return compare.Equals(this, grp);
        }
    }

    class DeviceGroupCompare : System.Collections.Generic.IEqualityComparer<FenvavelDeviceGroup>, System.Collections.Generic.IComparer<FenvavelDeviceGroup>
    {
        public bool Equals(FenvavelDeviceGroup d1, FenvavelDeviceGroup d2)
        {
            // SequenceEqual compares devices and subgroups pairwise in list order, so the same
            // members in a different order are unequal; subgroups are compared recursively through
            // a new DeviceGroupCompare.
            bool ans = (d1 != null && d2 != null && d1.Name == d2.Name && d1.UID == d2.UID && d1.ParentGroup != null &&
                      d2.ParentGroup != null && d1.ParentGroup.Name == d2.ParentGroup.Name &&
                      d1.Devices.SequenceEqual(d2.Devices, new DeviceCompare()) &&
                      d1.SubGroups.SequenceEqual(d2.SubGroups, new DeviceGroupCompare()));

            return ans;
        }

        /// <summary>
        /// Hashes only the name, parent name and UID, a subset of what Equals checks, so equal
        /// groups hash alike.
        /// </summary>
        public int GetHashCode(FenvavelDeviceGroup d)
        {
            var s = String.Format("{0}{1}{2}", d.Name, d.ParentGroup.Name, d.UID);
            return s.GetHashCode();
        }

        public int Compare(FenvavelDeviceGroup x, FenvavelDeviceGroup y)
        {
            return GetHashCode(x).CompareTo(GetHashCode(y));
        }



    }
}
