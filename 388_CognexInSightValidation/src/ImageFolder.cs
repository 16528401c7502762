/*
 * Represents one folder of test images, both as a validation node and as a checkable TreeNode that
 * points back to it through its Tag. It owns a lazily created collection of per-image results,
 * forwards its ValidationInfo to that collection, and derives its pass state from those results.
 * Execute runs every enabled image against the device with the given setup actions and assertions,
 * and gathers the results into a fresh folder of the same name.
 */
using System.Windows.Forms;
using Cognex.InSight.Validation.SetupActions;
using Cognex.InSight.Validation.Assertions;

namespace Cognex.InSight.Validation
{
	public class ImageFolder : IValidationNode
	{
		#region IValidationNode Members
		private const int NoResultIconIndex = 0;
		private const int PassIconIndex = 1;
		private const int FailIconIndex = 2;

		private ValidationInfo mInfo;
		private string mName;
		private bool mEnabled;
		private ImageResultsCollection mImageResults;
		private TreeNode mNode = new TreeNode();

		internal ImageFolder()
		{
			// The Tag back-reference is what lets GetFolder map a tree node to its folder.
			Node.Tag = this;
			Enabled = true;
		}
		public ImageFolder(string name)
			: this()
		{
			Name = name;
		}

		internal ValidationInfo ValidationInfo
		{
			get
			{
				return mInfo;
			}
			set
			{
				mInfo = value;
				ImageResults.ValidationInfo = mInfo;
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				// A name already used by a folder in the same ValidationInfo is silently ignored.
				// With no ValidationInfo, any name is accepted.
				if(ValidationInfo == null || ValidationInfo.ImageFolders[value] == null)
				{
					mName = value;
					Node.Text = mName;
				}
			}
		}

		public TreeNode Node
		{
			get
			{
				return mNode;
			}
		}

		public bool Enabled
		{
			get
			{
				return mEnabled;
			}
			set
			{
				mEnabled = value;
				Node.Checked = mEnabled;
			}
		}

		public bool Pass
		{
			get
			{
				bool pass = true;
				foreach(ImageResults result in ImageResults)
				{
					if(!result.Pass)
					{
						pass = false;
						break;
					}
				}

				// Reading Pass also sets the node's icon, and an empty folder counts as passing.
				UpdateIconIndex(pass);
				return pass;
			}
		}

		private void UpdateIconIndex(bool pass)
		{
			Node.ImageIndex = pass ? PassIconIndex : FailIconIndex;
			Node.SelectedImageIndex = Node.ImageIndex;
		}

		#endregion

		#region ImageFolder Specific Members

		public ImageResultsCollection ImageResults
		{
			get
			{
				if(mImageResults == null)
				{
					mImageResults = new ImageResultsCollection(mInfo, this);
				}
				return mImageResults;
			}
		}

		public static ImageFolder GetFolder(TreeNode node)
		{
			ImageFolder folder = null;
			if(node != null)
			{
				folder = node.Tag as ImageFolder;
			}
			return folder;
		}

		public ImageFolder Execute(SolmetorInSight insight, SetupActionFolder actions, AssertionFolder assertions)
		{
			// The new folder has no ValidationInfo, so its results collection holds a null one and
			// only prebuilt ImageResults can be added to it.
			ImageFolder result = new ImageFolder(Name);
			foreach(ImageResults image in ImageResults)
			{
				if(image.Enabled)
				{
					ImageResults r = image.Execute(insight, actions, assertions);
					result.ImageResults.Add(r);
				}
			}
			return result;
		}

		#endregion ImageFolder Specific Members
	}
}
