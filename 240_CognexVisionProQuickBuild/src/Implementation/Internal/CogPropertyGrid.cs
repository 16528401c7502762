// The property tree of the property browsers and path selectors: the subject's public properties (and their
// properties, expanded on demand), filtered by the members' CogFilterThreshold levels; a node's member chain from the
// subject is the selected property. No part held it: written from its callers (240's job/IO browsers, 222's path
// selector).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogPropertyGrid : UserControl
    {
        /// <summary>A member chain from an object (an empty chain is the object itself).</summary>
        public class CogPropertyPath
        {
            public CogPropertyPath(object subject, MemberInfo[] path)
            {
                Subject = subject;
                Path = path ?? new MemberInfo[0];
            }

            public object Subject { get; private set; }

            public MemberInfo[] Path { get; private set; }
        }

        public class SelectedPropertyChangeEventArgs : EventArgs
        {
            public SelectedPropertyChangeEventArgs(CogPropertyPath oldProperty, CogPropertyPath newProperty)
            {
                OldProperty = oldProperty;
                NewProperty = newProperty;
            }

            public CogPropertyPath OldProperty { get; private set; }

            public CogPropertyPath NewProperty { get; private set; }
        }

        public delegate void SelectedPropertyChangedEventHandler(object sender, SelectedPropertyChangeEventArgs e);

        /// <summary>Raised when the auto-expand mode (shared by all grids) changes.</summary>
        public static event EventHandler AutoExpandModeChanged;

        private static CogPropertyGridAutoExpandModeConstants sAutoExpandMode = CogPropertyGridAutoExpandModeConstants.Default;
        private readonly TreeView mTree = new TreeView();
        private object mSubject;
        private CogPropertyPath mSelected;
        private CogFilterThresholdConstants mFilterThreshold = CogFilterThresholdConstants.All;
        private bool mSelecting;

        public event SelectedPropertyChangedEventHandler SelectedPropertyChanged;

        public event EventHandler FilterThresholdChanged;

        public CogPropertyGrid()
        {
            mTree.Dock = DockStyle.Fill;
            mTree.HideSelection = false;
            mTree.BeforeExpand += new TreeViewCancelEventHandler(Tree_BeforeExpand);
            mTree.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
            Controls.Add(mTree);
        }

        /// <summary>The object whose properties are shown.</summary>
        [System.ComponentModel.DefaultValue(null)]
        public object Subject
        {
            get { return mSubject; }
            set
            {
                mSubject = value;
                Reload();
            }
        }

        /// <summary>The selected member chain; setting it selects (and shows) its node.</summary>
        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CogPropertyPath SelectedProperty
        {
            get { return mSelected ?? new CogPropertyPath(mSubject, null); }
            set
            {
                TreeNodeCollection nodes = mTree.Nodes;
                TreeNode found = null;
                if (value != null)
                {
                    foreach (MemberInfo member in value.Path)
                    {
                        found = null;
                        foreach (TreeNode node in nodes)
                        {
                            MemberInfo[] chain = (MemberInfo[])node.Tag;
                            if (chain[chain.Length - 1].Name == member.Name)
                            {
                                found = node;
                                break;
                            }
                        }
                        if (found == null) break;
                        found.Expand();
                        nodes = found.Nodes;
                    }
                }
                mSelecting = true;
                try
                {
                    mTree.SelectedNode = found;
                }
                finally
                {
                    mSelecting = false;
                }
                SetSelected(value);
            }
        }

        /// <summary>The least filter level a member must have to be shown.</summary>
        public CogFilterThresholdConstants FilterThreshold
        {
            get { return mFilterThreshold; }
            set
            {
                if (mFilterThreshold == value) return;
                OnFilterThresholdChanging();
                mFilterThreshold = value;
                Reload();
                if (FilterThresholdChanged != null)
                    FilterThresholdChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Whether the first level is shown expanded; one setting for all grids.</summary>
        public CogPropertyGridAutoExpandModeConstants AutoExpandMode
        {
            get { return sAutoExpandMode; }
            set
            {
                if (sAutoExpandMode == value) return;
                sAutoExpandMode = value;
                if (AutoExpandModeChanged != null)
                    AutoExpandModeChanged(null, EventArgs.Empty);
            }
        }

        protected virtual void OnFilterThresholdChanging()
        {
        }

        /// <summary>Whether a member of the object is shown: its filter level reaches the grid's threshold.</summary>
        protected virtual bool OnQueryMemberInfoLoad(object obj, MemberInfo memberInfo)
        {
            return IsMemberFilterThresholdGreaterThanOrEqualToThatOfCurrentView(memberInfo);
        }

        /// <summary>Whether the member's filter level reaches the grid's threshold (every member does at the widest views).</summary>
        protected bool IsMemberFilterThresholdGreaterThanOrEqualToThatOfCurrentView(MemberInfo memberInfo)
        {
            switch (mFilterThreshold)
            {
                case CogFilterThresholdConstants.Advanced:
                case CogFilterThresholdConstants.Expanded:
                case CogFilterThresholdConstants.IntermediateUsage:
                case CogFilterThresholdConstants.Typical:
                    object[] attributes = memberInfo.GetCustomAttributes(typeof(CogFilterThresholdAttribute), true);
                    return attributes.Length > 0 && (int)((CogFilterThresholdAttribute)attributes[0]).FilterThreshold >= (int)mFilterThreshold;
                default:
                    return true;
            }
        }

        private void Reload()
        {
            mTree.BeginUpdate();
            try
            {
                mTree.Nodes.Clear();
                if (mSubject != null)
                    AddMembers(mTree.Nodes, mSubject, mSubject.GetType(), new MemberInfo[0]);
                if (sAutoExpandMode != CogPropertyGridAutoExpandModeConstants.None && mTree.Nodes.Count > 0)
                    mTree.Nodes[0].EnsureVisible();
            }
            finally
            {
                mTree.EndUpdate();
            }
            SetSelected(null);
        }

        private void AddMembers(TreeNodeCollection nodes, object component, Type type, MemberInfo[] chain)
        {
            MemberInfo[] members;
            try
            {
                members = CogToolTerminals.GetMemberInfos(component, type, false, false);
            }
            catch (Exception)
            {
                return;
            }
            foreach (MemberInfo member in members)
            {
                if (!OnQueryMemberInfoLoad(component, member)) continue;
                MemberInfo[] memberChain = new MemberInfo[chain.Length + 1];
                chain.CopyTo(memberChain, 0);
                memberChain[chain.Length] = member;
                TreeNode node = new TreeNode(member.Name);
                node.Tag = memberChain;
                Type returnType = CogToolTerminals.GetReturnType(member);
                if (returnType != null && !returnType.IsPrimitive && returnType != typeof(string) && !returnType.IsEnum)
                    node.Nodes.Add(new TreeNode());
                nodes.Add(node);
            }
        }

        private void Tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            MemberInfo[] chain = e.Node.Tag as MemberInfo[];
            if (chain == null || e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null) return;
            e.Node.Nodes.Clear();
            object value = mSubject;
            foreach (MemberInfo member in chain)
            {
                try
                {
                    value = value == null ? null : CogToolTerminals.GetValue(value, member, false);
                }
                catch (Exception)
                {
                    value = null;
                }
            }
            Type type = value != null ? value.GetType() : CogToolTerminals.GetReturnType(chain[chain.Length - 1]);
            if (type != null)
                AddMembers(e.Node.Nodes, value, type, chain);
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (mSelecting) return;
            SetSelected(new CogPropertyPath(mSubject, e.Node == null ? null : (MemberInfo[])e.Node.Tag));
        }

        private void SetSelected(CogPropertyPath value)
        {
            CogPropertyPath old = mSelected;
            mSelected = value;
            if (old != value && SelectedPropertyChanged != null)
                SelectedPropertyChanged(this, new SelectedPropertyChangeEventArgs(old, value));
        }
    }
}
