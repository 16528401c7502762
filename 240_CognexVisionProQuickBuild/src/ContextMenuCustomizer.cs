/*
 * Extends a tool tree's context menu so that selected terminal nodes can be posted to, or removed
 * from, a job's vision tool links. When a menu is requested, each selected terminal sibling of the
 * clicked node is sorted by whether a link already uses its full path as source, and matching
 * remove and add items are merged after a separator. Add creates a link named with the prefix and
 * one more than the largest number already used. Remove deletes the link with the same source
 * path. Full paths are built by walking up parent tool nodes and crossing into an enclosing tree
 * through NodeInParentTGEC, which GetCustomizerForNestedTGEC sets on a fresh customizer for a
 * nested tree.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.QuickBuild.Implementation;

using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// Adds menu items to post or unpost tool terminals of a job.
	/// </summary>
	internal class ContextMenuCustomizer:ICogContextMenuCustomizer 
	{
		/// <summary>
		/// Posted link names are this prefix followed by a number, and AddToPostedItems_Click
		/// parses that number back out to choose the next one.
		/// </summary>
		private const string LinkNamePrefix = "PostedItem";

		private CogJob mJob;
		private Cognex.VisionPro.Implementation.Internal.CogToolNode mNodeInParentTGEC;
		private bool mIsNestedTGEC;

		public ContextMenuCustomizer(CogJob job)
		{
			this.mJob = job;
		}		
		
		public Cognex.VisionPro.Implementation.Internal.CogToolNode NodeInParentTGEC
		{
			get
			{
				return mNodeInParentTGEC;
			}
			set
			{
				mNodeInParentTGEC = value;
			}
		}
		
		public bool IsNestedTGEC
		{
			get
			{
				return mIsNestedTGEC;
			}
		}
		
		private bool IsJobInUse
		{
			get
			{
				return mJob != null && mJob.State != Cognex.VisionPro.QuickBuild.CogJobStateConstants.Idle;
			}
		}


		#region ICogContextMenuCustomizer Members

		public void node_ShowContextMenu(object sender, Cognex.VisionPro.Implementation.Internal.CogTreeNode.ShowContextMenuEventArgs e)
		{
			CogToolTerminalManagerNode.CogTerminalNode node =
				sender as CogToolTerminalManagerNode.CogTerminalNode;
			
			if (node == null) return;
			
			CogTreeNodeCollection siblings = node.SiblingNodes;

			ArrayList addItems = new ArrayList ();
			ArrayList removeItems = new ArrayList ();

			foreach (CogTreeNode treeNode in siblings)
			{
				if (treeNode is CogToolTerminalManagerNode.CogTerminalNode)
				{
					CogToolTerminalManagerNode.CogTerminalNode sibling =
						(CogToolTerminalManagerNode.CogTerminalNode) treeNode;
					// Only selected terminal siblings are gathered, so one menu item acts on the
					// whole selection at once.
					if (!sibling.Selected) continue;

					if (this.IsInPostedItems ( sibling ))
						removeItems.Add (sibling);
					else 
						addItems.Add (sibling);
				}
			}
               
			ContextMenu contextMenu = e.ContextMenu;  
                
            // Add a separator 
            MenuItem item = new MenuItem ("-");
			// The separator gets the lowest merge order, 1100, below add at 1110 and remove at
			// 1120, so by those orders it ranks ahead of both items.
			item.MergeOrder = 1100;
            CogToolNode.MergeMenuItem(item, contextMenu); 

			if (removeItems.Count > 0)
			{
				MenuItem item2 = new CogTerminalNodeMenuItem (removeItems, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkContextRemovePostedItems"),
					new System.EventHandler(this.RemoveFromPostedItems_Click));

				item2.MergeOrder = 1120;
				CogToolNode.MergeMenuItem(item2, contextMenu);
			}
			if (addItems.Count > 0)
			{
				MenuItem item1 = new CogTerminalNodeMenuItem (addItems, Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkContextAddPostedItems"),
					new System.EventHandler(this.AddToPostedItems_Click));
				item1.MergeOrder = 1110;
				CogToolNode.MergeMenuItem(item1, contextMenu);
			}
		}
		class CogTerminalNodeMenuItem:MenuItem
		{
			/// <summary>
			/// Holds the nodes gathered when the menu was built, so the click handler works on that
			/// selection rather than on the one at click time.
			/// </summary>
			public readonly ArrayList Nodes;
			public CogTerminalNodeMenuItem ( ArrayList nodes, string text, EventHandler onClick )
				:base (text, onClick)
			{
				this.Nodes = nodes;
			}
		}

        protected void AddToPostedItems_Click(System.Object sender, System.EventArgs e) 
        { 
			CogTerminalNodeMenuItem item = sender as CogTerminalNodeMenuItem;
			foreach (CogToolTerminalManagerNode.CogTerminalNode node in item.Nodes)
			{
				String path = this.GetFullPathFromTerminalNode (node);
				
				// Generate Default name
				// Find biggest PostedItem#
				String linkName;
				// Starts at 1 and becomes one more than the highest parsed suffix. For example,
				// PostedItem2 and PostedItem7 give PostedItem8, while a suffix that fails to
				// parse, such as in PostedItemX, is skipped.
				int LinkCount = 1;
				for (int i = 0; i < this.mJob.VisionToolLinkCount; i++)
				{
					CogVTLink vtLink = this.mJob.VisionToolLink (i);
					if (vtLink != null && vtLink.LinkName != null)
					{
						if (vtLink.LinkName.StartsWith(LinkNamePrefix))
						{
							String LinkNameCount = vtLink.LinkName;
							int number = 0;
							bool success;

							if ((success = Int32.TryParse(LinkNameCount.Substring(LinkNamePrefix.Length, LinkNameCount.Length - LinkNamePrefix.Length), out number)) == true)
							{
								if ((++number) > LinkCount)
									LinkCount = number;
							}
						}
					}
				}
				linkName = LinkNamePrefix + LinkCount.ToString ();

				// The new link reads from the job's vision tool at the computed path and sends to
				// the DataOverlays destination queue.
				CogVTLinkResult result = new CogVTLinkResult (linkName, this.mJob.VisionTool, path, CogDestinationQueueConstants.DataOverlays);
				this.mJob.VisionToolLinkAdd (result);
			}
        }

		protected void RemoveFromPostedItems_Click ( System.Object sender, System.EventArgs e)
		{
			CogTerminalNodeMenuItem item = sender as CogTerminalNodeMenuItem;
			foreach (CogToolTerminalManagerNode.CogTerminalNode node in item.Nodes)
			{
				string path = GetFullPathFromTerminalNode(node);

				// GetVTLink
				CogVTLink link = GetVTLink (path);
				// Returns at the first node that has no matching link, leaving any later nodes in
				// the list untouched.
				if (link == null) return;
				this.mJob.VisionToolLinkRemove (link);
			}
		}

		public ICogContextMenuCustomizer GetCustomizerForNestedTGEC(Cognex.VisionPro.Implementation.Internal.CogToolNode node)
		{
			
			ContextMenuCustomizer customizer = new ContextMenuCustomizer(this.mJob);
			customizer.mNodeInParentTGEC = node;
			customizer.mIsNestedTGEC = true;
			return customizer;
		}

		public string GetFullPath(CogToolTerminalManagerNode node, string path)
		{
			CogToolTreeView treeView;

			CogUserToolInputTerminalManagerNode tnode;
			CogUserToolOutputTerminalManagerNode onode;

			CogToolNode pnode;

			tnode = node as CogUserToolInputTerminalManagerNode;
			onode = node as CogUserToolOutputTerminalManagerNode;

			treeView = node.TreeView as CogToolTreeView;
			// User tool input and output terminal managers add no tool segment. Other managers
			// prefix Tools.Item with the tool's name and its type name without strong-name
			// details, so a tool "A" of type N gives Tools.Item["A"].(N).path.
			if( (tnode == null) && (onode == null) )
				path = "Tools.Item[\"" + node.Tool.Name + "\"].(" + Cognex.VisionPro.Implementation.Internal.CogTypeResolveUtils.RemoveStrongNameDetails (node.Tool.GetType ().FullName) + ")." + path;

			// The direct cast throws InvalidCastException if the parent is neither null nor a
			// CogToolNode.
			pnode = (CogToolNode)node.Parent;
			
			if(pnode == null)
			{		
				// At the top of a nested tree, the walk continues from the node in the parent
				// tree. Only when there is none is the job's vision tool type prepended and the
				// path returned.
				pnode = treeView.Customizer.NodeInParentTGEC;
				if(pnode==null)
				{
					path = "(" + Cognex.VisionPro.Implementation.Internal.CogTypeResolveUtils.RemoveStrongNameDetails (mJob.VisionTool.GetType ().FullName) + ")." + path;
					return path;
				}
			}
			path = GetFullPath(pnode,path);
			return path;
		}

		public string GetFullPathFromTerminalNode ( CogToolTerminalManagerNode.CogTerminalNode node )
		{
			CogToolTerminalManagerNode tnode = node.Parent as CogToolTerminalManagerNode;
			string path = GetFullPath(tnode, node.Path);
			return path;
		}

		private bool IsInPostedItems ( CogToolTerminalManagerNode.CogTerminalNode node )
		{
			String path = GetFullPathFromTerminalNode (node);
			CogVTLink link = this.GetVTLink (path);
			if (link == null) return false;
			return true;
		}

		private CogVTLink GetVTLink ( string path )
		{
			for (int i = 0; i < this.mJob.VisionToolLinkCount; i++)
			{
				CogVTLink link = this.mJob.VisionToolLink (i);
				// Matching uses exact string equality on the whole source path, and the first
				// matching link is returned.
				if (link.SourcePath == path)
					return link;
			}
			return null;
		}

		private string GetVTLinkName ( string path )
		{
			CogVTLink vtLink = this.GetVTLink (path);
			if (vtLink == null) return "";
			return vtLink.LinkName;
		}

		private bool LinkExists ( string linkName )
		{
			for (int i = 0; i < this.mJob.VisionToolLinkCount; i++)
			{
				CogVTLink vtLink = this.mJob.VisionToolLink (i);
				if (vtLink.LinkName == linkName) return true;
			}
			return false;
		}
		#endregion
	}
}
