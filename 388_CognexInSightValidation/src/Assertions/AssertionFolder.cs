using System.Windows.Forms;
namespace Cognex.InSight.Validation.Assertions
{
	/// <summary>
	/// This assertion represents a folder that can store other assertions as children.
	/// </summary>
	public class AssertionFolder : Assertion
	{
		/// <summary>
		/// Instance variable for the children assertion collection.
		/// </summary>
		private AssertionCollection mAssertions;

		/// <summary>
		/// Get the assertion folder for the specified node.
		/// </summary>
		/// <param name="assertionNode">The node to search for the assertion folder.</param>
		/// <returns>Returns null of no assertion folder was found.</returns>
		public static AssertionFolder GetAssertionFolder(TreeNode assertionNode)
		{
			// Null when the node is null or its Tag holds anything other than a folder, so callers
			// must check the result.
			AssertionFolder folder = null;

			if (assertionNode != null)
			{
				folder = assertionNode.Tag as AssertionFolder;
			}

			return folder;
		}


		public AssertionFolder()
			: base()
		{
			UpdateIconIndex();
		}

		public AssertionFolder(string name)
			: base(name)
		{
			UpdateIconIndex();
		}

		/// <summary>
		/// Set the icon index for the assertion tree view node associated with this assertion.
		/// </summary>
		private void UpdateIconIndex()
		{
			// Index 0 of the tree's image list is the folder icon; selection keeps the same icon.
			Node.ImageIndex = 0;
			Node.SelectedImageIndex = Node.ImageIndex;
		}

		#region Assertion properties
		/// <summary>
		/// Get the test name for this assertion class.
		/// </summary>
		override public string TestName
		{
			get { return "Folder"; }
		}

		/// <summary>
		/// Get or set the name of this assertion.
		/// </summary>
		override public string Name
		{
			get { return base.Name; }
			set { base.Name = value; }
		}
		#endregion

		/// <summary>
		/// Evaluate this assertion using the results of the specified insight.
		/// </summary>
		/// <param name="insight">The insight to query results from.</param>
		/// <param name="expected">Specify if the evaluation should expect a pass or a fail.</param>
		/// <param name="details">Receives additional information about the result of the assertion from running on the specified insight.</param>
		/// <returns>True of the assertion succeeds, false otherwise.</returns>
		override public bool Assert(SolmetorInSight insight, bool expected, out string details)
		{
			// A folder checks nothing itself, so it always succeeds and its children are asserted
			// on their own.
			details = string.Empty;
			return true;
		}

		/// <summary>
		/// Get the collection of asserts in this assert folder.
		/// </summary>
		public AssertionCollection Assertions
		{
			get
			{
				// Created lazily so both constructors and an empty folder share one path; the
				// collection is owned by this folder.
				if (mAssertions == null)
				{
					mAssertions = new AssertionCollection(this);
				}
				return mAssertions;
			}
		}

		public override Assertion FindByPath(string path)
		{
			// The folder's own path is tried first; children are searched depth first and the
			// first match wins, so a duplicate path deeper down is never returned.
			Assertion found = base.FindByPath(path);
			if (found == null)
			{
				//no direct match, search our children. 
				foreach (Assertion child in Assertions)
				{
					found = child.FindByPath(path);
					if (found != null)
					{
						break;
					}
				}
			}
			return found;
		}
	}
}
