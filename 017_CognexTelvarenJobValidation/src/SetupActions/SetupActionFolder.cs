using System.Collections.Generic;

namespace Cognex.Telvaren.JobValidation.SetupActions
{
    /// <summary>
    /// The SetupActionFolder class implements the "composite" design pattern.
    /// It is a special type of SetupAction that can contain other SetupAction
    /// objects rather than simply calling the Execute method.
    /// </summary>
    public class SetupActionFolder : SetupAction
    {
        /// <summary>
        /// A strongly typed collection of validation actions.
        /// </summary>
        private readonly List<SetupAction> _actions = new List<SetupAction>();

        /// <summary>
        /// Parameterless constructor for the SetupActionFolder class.
        /// </summary>
        public SetupActionFolder() : base() { }

        /// <summary>
        /// Creates a SetupActionFolder with the specified name.
        /// </summary>
        /// <param name="name">The name of the action folder.</param>
        public SetupActionFolder(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Creates a SetupActionFolder with the specified name and the
        /// specified browsename.
        /// </summary>
        /// <param name="name">The name of the action folder.</param>
        /// <param name="browseName">The browsename of the action folder.</param>
        public SetupActionFolder(string name, string browseName)
            : base(name, browseName)
        {
        }
        /// <summary>
        /// Gets the text that this folder will show.
        /// </summary>
        /// <param name="valService">The service to use for I/O.</param>
        public override string GetActionText(Services.ITelvarenVisionValidationService valService)
        {
            // When a user selects a setup action folder, show them the name
            return Name;  // Also fit the convention the other actions use
        }

        /// <summary>
        /// Gets the not text that this folder will show.
        /// </summary>
        /// <param name="valService">The service to use for I/O.</param>
        public override string GetActionNotText(Services.ITelvarenVisionValidationService valService)
        {
            // When a user selects a setup action folder, show them the name
            return Name; // Also fit the convention the other actions use
        }

        /// <summary>
        /// Gets the number of setup items held within this folder.  It is a 
        /// count of this folder's immediate children only.
        /// </summary>
        public int Count
        {
            get { return _actions.Count; }
        }

        /// <summary>
        /// Returns the setup action at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the action to get.</param>
        public SetupAction this[int index]
        {
            get { return _actions[index]; }
        }

        /// <summary>
        /// Returns the setup action with the specified name.
        /// </summary>
        /// <param name="name">The name of the setup action to locate.</param>
        public SetupAction this[string name]
        {
            get
            {
                SetupAction setupAction = null;

                foreach (SetupAction action in _actions)
                {
                    // An exact, case-sensitive match on Name, and only the first match is
                    // returned. Children are not searched.
                    if (action.Name.Equals(name))
                    {
                        setupAction = action;
                        break;
                    }
                }

                return setupAction;
            }
        }

        /// <summary>
        /// Gets or sets the setup action array.
        /// </summary>
        public SetupAction[] Actions
        {
            get
            {
                return _actions.ToArray();
            }

            set
            {
                // Clear detaches every existing child before the new set is added. Duplicates in
                // the new array are skipped, and clashing names are renamed by Add.
                Clear();
                // A null array leaves the folder empty.
                if (value != null)
                {
                    foreach (SetupAction act in value)
                    {
                        Add(act);
                    }
                }
            }
        }

        /// <summary>
        /// Emits the name of the setup folder which is treeview browsable
        /// </summary>
        internal static string GetSetupFolderName(string variant)
        {
            return string.Format(Properties.String._0_Setup, variant);
        }

        /// <summary>
        /// Emits the browse name of the setup folder which is treeview browsable.
        /// </summary>
        internal static string GetSetupFolderBrowseName(string variant)
        {
            // The same format as the display name, so the folder's name and browse name match.
            return string.Format(Properties.String._0_Setup, variant);
        }

        /// <summary>
        /// Emits the name of the setup folder which is treeview browsable.
        /// </summary>
        internal static string GetHardwareSetupFolderBrowseName()
        {
            return Properties.String.HardwareSetup;
        }

        /// <summary>
        /// Emits the name of the setup folder which is treeview browsable.
        /// </summary>
        internal static string GetCleanupSetupFolderBrowseName()
        {
            return Properties.String.Cleanup;
        }

        /// <summary>
        /// Gets a reference to the setup action for a specific browsename item.
        /// </summary>
        /// <param name="name">The item name.</param>
        public SetupAction FindByBrowseName(string name)
        {
            SetupAction setupAction = null;

            foreach (SetupAction action in _actions)
            {
                // A case-sensitive BrowseName match that checks immediate children only.
                if (action.BrowseName.Equals(name))
                {
                    setupAction = action;
                    break;
                }
            }

            return setupAction;
        }

        /// <summary>
        /// Gets a reference to the setup action for a specific item.  This
        /// method will descend the node's hierarchy to find the item, if you
        /// need an immediate child, use the [] operator.
        /// </summary>
        /// <param name="path">Item name.</param>
        public override SetupAction FindByPath(string path)
        {
            // Checks this folder's own path first, then searches each child in order, depth first.
            // The first match found is returned.
            SetupAction setupAction = base.FindByPath(path);
            if (setupAction == null)
            {
                foreach (SetupAction action in _actions)
                {
                    setupAction = action.FindByPath(path);
                    if (setupAction != null)
                        break;
                }
            }
            return setupAction;
        }

        /// <summary>
        /// Executes the folder.  This simply returns Unknown.  Clients should
        /// check for a folder before calling and call Execute on the folder
        /// contents instead.
        /// </summary>
        /// <param name="valService">The service to use for I/O.</param>
        /// <param name="userInfo">The credentials of the user.</param>
        public override TelvarenValidationStatus Execute(Services.ITelvarenVisionValidationService valService, Services.ITelvarenUserCredentials userInfo)
        {
            // A folder has nothing to run, so it reports Unknown.
            return TelvarenValidationStatus.Unknown;
        }

        /// <summary>
        /// Adds the provided setup action to this folder.
        /// </summary>
        /// <param name="setupAction">The setup action to add to the folder.</param>
        public void Add(SetupAction setupAction)
        {
            // An action that is already in this folder is skipped, so adding it twice has no
            // effect.
            if (_actions.Contains(setupAction))
            {
                /* Skip adding already added actions */
            }
            else
            {
                // A name that could not be made unique gives null, and the action is then dropped
                // without notice.
                string adjustedName = AdjustName(setupAction.Name);
                if (adjustedName != null)
                {
                    // Renaming first means Name's own parent check passes. Setting Parent
                    // afterwards calls Add again, which sees the action is already present and
                    // does nothing.
                    setupAction.Name = adjustedName;
                    _actions.Add(setupAction);
                    setupAction.Parent = this;
                }
            }
        }

        /// <summary>
        /// Inserts the provided setup action to this folder.
        /// </summary>
        /// <param name="index">Index to insert setup action; zero based.</param> 
        /// <param name="setupAction">The setup action to insert into this folder.</param>
        public void Insert(int index, SetupAction setupAction)
        {
            if (_actions.Contains(setupAction))
            {
                /* Skip adding already added actions */
            }
            else
            {
                string adjustedName = AdjustName(setupAction.Name);
                if (adjustedName != null)
                {
                    setupAction.Name = adjustedName;
                    _actions.Insert(index, setupAction);
                    setupAction.Parent = this;
                }
            }
        }

        /// <summary>
        /// Returns the index of the setup action in this folder.
        /// Does NOT recurse to find the setup action as a child of 
        /// this folder.
        /// </summary>
        /// <param name="setupAction">The setup action to find.</param> 
        public int IndexOf(SetupAction setupAction)
        {
            return _actions.IndexOf(setupAction);
        }

        /// <summary>
        /// Removes the provided Setup Action object from this folder.
        /// </summary>
        /// <param name="setupAction">The Setup Action to remove from this folder.</param>
        public bool Remove(SetupAction setupAction)
        {
            bool bRemoved = false;
            if (_actions.Contains(setupAction))
            {
                bRemoved = _actions.Remove(setupAction);

                // Clearing Parent calls Remove again. The Contains check then fails, so the second
                // call ends right away.
                setupAction.Parent = null;
            }

            return bRemoved;
        }

        /// <summary>
        /// Deletes the setup action at the specified index.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            SetupAction item = _actions[index];
            if (item != null)
                Remove(item);
        }

        /// <summary>
        /// Removes all Setup Action objects immediately within this folder.
        /// </summary>
        public void Clear()
        {
            // Goes backwards so each RemoveAt leaves the indexes still to be visited unchanged.
            for (int i = _actions.Count - 1; i >= 0; i--)
            {
                this.RemoveAt(i);
            }
        }

        /// <summary>
        /// Adjusts the name with a number if there is a name collision.
        /// Name collisions are determined within the immediate parent.
        /// Other folders can use the same name.
        /// </summary>
        /// <param name="baseName">The name to check for collisions.</param>
        /// <returns>The adjusted name if successful, null otherwise</returns>
        private string AdjustName(string baseName)
        {
            string adjustedName = baseName;
            bool bFoundCollision = true;

            // Tries the plain name, then name_1 up to name_99. If all 100 are taken, it gives up.
            for (int possibleCollisions = 0;
                 possibleCollisions < 100 && bFoundCollision != false;
                 possibleCollisions++)
            {
                bFoundCollision = false;

                // The first pass checks the unchanged name; later passes append a number.
                if (possibleCollisions > 0)
                {
                    // A suffix is always added to the original base name, never to an earlier
                    // attempt, so "Cam" gives "Cam_2", not "Cam_1_2".
                    adjustedName = string.Format("{0}_{1}", baseName, possibleCollisions);
                }

                foreach (SetupAction action in _actions)
                {
                    if (action.Name.Equals(adjustedName))
                    {
                        bFoundCollision = true;
                        break;
                    }
                }
            }

            if (bFoundCollision)
            {
                // Name collision that we were unable to adjust
                adjustedName = null;
            }

            return adjustedName;
        }
    }
}
