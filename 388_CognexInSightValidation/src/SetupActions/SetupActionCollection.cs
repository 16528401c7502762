using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cognex.InSight.Validation.SetupActions
{
	/// <summary>
	/// Ordered collection of the setup actions held by a setup folder.
	/// </summary>
	[Serializable]
	public class SetupActionCollection : IEnumerable<SetupAction>
	{
		private SetupActionFolder mParent;
		private List<SetupAction> mActions = new List<SetupAction>();
		internal SetupActionCollection(SetupActionFolder parent)
		{
			this.mParent = parent;
		}

		#region IEnumerable implementation
		public IEnumerator<SetupAction> GetEnumerator()
		{
			return mActions.GetEnumerator();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return mActions.GetEnumerator();
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Returns baseName if free, else the first of baseName_1 up to baseName_99 not already
		/// used, e.g. "Grab" becomes "Grab_1" when "Grab" exists. Returns null when all 100
		/// candidates are taken.
		/// </summary>
		private string AdjustName(string baseName)
		{

			string newName = baseName;
			bool nameExists = true;
			for (int index = 0; index < 100 && nameExists != false; ++index)
			{
				nameExists = false;

				// nameExists equals false for the first iteration when index equal zero.
				// When an action with the original name is found, nameExists is set to
				// true so that this block of code is executed.
				if (index > 0)
				{
					newName = string.Format("{0}_{1}", baseName, index);
				}

				// Check the name against each of the namesExisting and make 
				// sure that there are no duplicates.          
				foreach (SetupAction actionItem in this.mActions)
				{
					// Comparison is ordinal and case-sensitive, so "grab" and "Grab" may both
					// exist.
					if (actionItem.Name.Equals(newName))
					{
						nameExists = true;
						break;
					}
				}
			}

			if (nameExists)
			{
				newName = null;
			}

			return newName;
		}

		#endregion

		/// <summary>
		/// Add a setup, will check for unique name.
		/// </summary>
		/// <param name="setup"></param>
		public void Add(SetupAction setup)
		{
			// An action already in this collection is ignored, so adding it twice neither renames
			// it nor raises a second added event.
			if (!this.mActions.Contains(setup))
			{
				string newName = this.AdjustName(setup.Name);
				// A null name means no unique name was found; the action is then silently not
				// added and keeps its old name and parent.
				if (newName != null)
				{
					setup.Name = newName;
					setup.Parent = this.mParent;
					this.mActions.Add(setup);
					// The event fires after the action is stored and renamed, so handlers see the
					// final name.
					this.mParent.FireChildAdded(setup.Name, this.mParent.Path, setup is SetupActionFolder);
				}
			}
		}

		public int IndexOf(SetupAction setup)
		{
			return this.mActions.IndexOf(setup);
		}

		/// <summary>
		/// Remove a setup.
		/// </summary>
		/// <param name="setup"></param>
		public bool Remove(SetupAction setup)
		{
			bool found = false;
			if (this.mActions.Contains(setup))
			{
				// The path is captured before Parent is cleared, because clearing the parent
				// changes what Path returns.
				string parentPath = setup.Path;
				found = this.mActions.Remove(setup);
				setup.Parent = null;
				this.mParent.FireChildRemoved(setup.Name, parentPath);
			}
			return found;
		}

		/// <summary>
		/// Uses the index to calls Remove(setup).
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index)
		{
			// An out-of-range index throws here before anything is removed.
			SetupAction setup = this.mActions[index];
			if (setup != null)
			{
				this.Remove(setup);
			}
		}

		public void Clear()
		{
			// Runs from the end so each removal does not shift the items still to be visited;
			// every child still raises its own removed event.
			for (int i = this.mActions.Count - 1; i >= 0; i--)
			{
				this.Remove(this.mActions[i]);
			}
		}

		/// <summary>
		/// Gets the total number of setup actions within this collection.
		/// </summary>
		public int Count
		{
			get { return this.mActions.Count; }
		}

		public SetupAction this[int index]
		{
			get { return this.mActions[index]; }
		}

		/// <summary>
		/// Index a action by its name. The only way to get an action in the list by name.
		/// Probably doesn't need to be as fast as some other lists.
		/// </summary>
		public SetupAction this[string name]
		{
			get
			{
				SetupAction setup = null;
				foreach (SetupAction act in this.mActions)
				{
					// Ordinal, case-sensitive match; returns the first hit or null.
					if (act.Name.Equals(name))
					{
						setup = act;
						break;
					}

				}
				return setup;
			}
		}

		/// <summary>
		/// Insert a setup setup at a specific index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="setup"></param>
		public void Insert(int index, SetupAction setup)
		{
			if (!this.mActions.Contains(setup))
			{
				string newName = this.AdjustName(setup.Name);
				if (newName != null)
				{
					setup.Name = newName;
					setup.Parent = this.mParent;
					// Same naming rules as Add; index must be within 0 to Count or List.Insert
					// throws.
					this.mActions.Insert(index, setup);
					this.mParent.FireChildAdded(setup.Name, this.mParent.Path, setup is SetupActionFolder);
				}
			}
		}
	}
}
