// The floating window from which a tool's terminals are picked: a tree of the subject's properties and fields
// (expanded on demand), and Add Input / Add Output buttons that hand the chosen path to the terminal node that
// opened it. No part held it: written from its callers (the terminal manager nodes).
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogFloatingPropertyBrowser : Form
    {
        private readonly TreeView mTree = new TreeView();
        private readonly Button mAddInput = new Button();
        private readonly Button mAddOutput = new Button();
        private object mSubject;

        public CogFloatingPropertyBrowser(EventHandler addInputTerminal, EventHandler addOutputTerminal)
        {
            Text = "Add Terminals";
            Size = new Size(360, 480);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            mTree.Dock = DockStyle.Fill;
            mTree.HideSelection = false;
            mTree.BeforeExpand += new TreeViewCancelEventHandler(Tree_BeforeExpand);
            mTree.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 34;
            mAddInput.Text = "Add Input";
            mAddOutput.Text = "Add Output";
            foreach (Button button in new Button[] { mAddInput, mAddOutput })
            {
                button.AutoSize = true;
                button.Enabled = false;
                buttons.Controls.Add(button);
            }
            mAddInput.Visible = addInputTerminal != null;
            mAddOutput.Visible = addOutputTerminal != null;
            if (addInputTerminal != null) mAddInput.Click += delegate { addInputTerminal(this, EventArgs.Empty); };
            if (addOutputTerminal != null) mAddOutput.Click += delegate { addOutputTerminal(this, EventArgs.Empty); };
            Controls.Add(mTree);
            Controls.Add(buttons);
        }

        /// <summary>The object whose members are browsed.</summary>
        public object Subject
        {
            get { return mSubject; }
            set
            {
                mSubject = value;
                mTree.Nodes.Clear();
                if (value != null)
                    AddMembers(mTree.Nodes, value, value.GetType(), new MemberInfo[0]);
            }
        }

        /// <summary>The path (from the subject) of the selected member, or null.</summary>
        public string SelectedPath
        {
            get
            {
                MemberInfo[] chain = mTree.SelectedNode == null ? null : mTree.SelectedNode.Tag as MemberInfo[];
                return chain == null || chain.Length == 0 ? null : CogToolTerminals.ConvertMemberInfosToPath(chain);
            }
        }

        /// <summary>The name of the selected member, or null.</summary>
        public string SelectedName
        {
            get { return mTree.SelectedNode == null ? null : mTree.SelectedNode.Text; }
        }

        private static void AddMembers(TreeNodeCollection nodes, object component, Type type, MemberInfo[] chain)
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
            if (members == null) return;
            foreach (MemberInfo member in members)
            {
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
            object value = null;
            try
            {
                value = CogToolTerminals.GetValue(mSubject, CogToolTerminals.ConvertMemberInfosToPath(chain), false);
            }
            catch (Exception)
            {
            }
            Type type = value != null ? value.GetType() : CogToolTerminals.GetReturnType(chain[chain.Length - 1]);
            if (type != null)
                AddMembers(e.Node.Nodes, value, type, chain);
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            bool selected = SelectedPath != null;
            mAddInput.Enabled = selected;
            mAddOutput.Enabled = selected;
        }
    }
}
