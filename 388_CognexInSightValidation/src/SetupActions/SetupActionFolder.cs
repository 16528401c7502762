/*
 * Groups setup actions in a tree: the folder owns a child collection, shows image 0 in its tree
 * node, and can be recovered from a node's Tag. Path lookup tries the folder itself, then each
 * child in order, recursing through nested folders. Executing a folder does nothing and reports
 * success.
 */
using System.Windows.Forms;

namespace Cognex.InSight.Validation.SetupActions
{
	/// <summary>
	/// Setup action that groups other setup actions.
	/// </summary>
	public class SetupActionFolder : SetupAction
	{
		private SetupActionCollection mSetupActions;

		public SetupActionFolder()
		{
			// Passing this folder lets each added child receive it as Parent.
			this.mSetupActions = new SetupActionCollection(this);
			this.Node.ImageIndex = 0;
			this.Node.SelectedImageIndex = this.Node.ImageIndex;
		}

		public SetupActionFolder(string name) : this()
		{
			this.Name = name;
		}

		public static SetupActionFolder GetSetupFolder(TreeNode setupNode)
		{
			SetupActionFolder folder = null;
			if (setupNode != null)
			{
				folder = setupNode.Tag as SetupActionFolder;
			}
			return folder;
		}

		/// <summary>
		/// Get the setup actions collection.
		/// </summary>
		public SetupActionCollection SetupActions
		{
			get { return this.mSetupActions; }
		}
		public override SetupAction FindByPath(string path)
		{
			SetupAction setup = base.FindByPath(path);
			if (setup == null)
			{
				foreach (SetupAction child in this.SetupActions)
				{
					setup = child.FindByPath(path);
					if (setup != null)
					{
						break;
					}
				}
			}
			return setup;
		}

		public override bool Execute(SolmetorInSight insight)
		{
			return true;
		}
	}
}
