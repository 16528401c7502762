namespace Cognex.InSight.Controls
{
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    using UI;

    /// <summary>
    /// Maps together <see cref="SolmetorAction"/> objects with SOLMETOR UI control objects; the SOLMETOR UI control
    /// objects can either be UI action providers such as buttons, lists, drop-downs, or
    /// menus or they can consume action objects such as a wheel control that binds togther
    /// a gain up and a gain down action. The list also maps together the availability of
    /// shortcuts prepared by the containing <see cref="UserControl"/>. This allows this
    /// class to provide a means for adding actions, shortcuts, and tooltips with status
    /// text to a compound state control with only a couple of simple commands.
    /// </summary>
    public class SolmetorActionObjectList : Component
    {
        /// <summary>
        /// Holds one action together with the UI object bound to it, so UnbindAll can undo each
        /// binding.
        /// </summary>
        private class Pair<T, U>
        {
            public Pair()
            {
            }

            public Pair(T first, U second)
            {
                Action = first;
                Object = second;
            }

            public T Action { get; set; }
            public U Object { get; set; }
        }

        /// <summary>
        /// Pairs are kept in binding order; duplicates are not filtered, so binding the same pair
        /// twice unbinds and disposes it twice.
        /// </summary>
        private readonly List<Pair<SolmetorAction, ISolmetorActionObject>> mList = new List<Pair<SolmetorAction, ISolmetorActionObject>>();
        private MenuShortcutManager mShortcutManager;
        private Dictionary<Keys, SolmetorAction> mShortcutTable;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the SolmetorActionObjectList class.
        /// </summary>
        public SolmetorActionObjectList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorActionObjectList class.
        /// </summary>
        /// 
        /// <param name="container">The add this object to</param>
        public SolmetorActionObjectList(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Prepares shortcuts using the manager and hash table passed into the function call.
        /// </summary>
        /// 
        /// <param name="shortcutManager">A manager used to register shortcuts with to be wired up when this list is 
        /// bound to its contained action objects</param>
        /// <param name="shortcutTable">A hash table of shortcuts mapped to action objects</param>
        public void PrepareShortcuts(MenuShortcutManager shortcutManager, Hashtable shortcutTable)
        {
            mShortcutManager = shortcutManager;
            // Every key in the table must be a Keys value and every value a SolmetorAction, or the
            // casts throw; a duplicate key cannot occur because the source is a hash table.
            mShortcutTable = shortcutTable.Cast<DictionaryEntry>().ToDictionary(k => (Keys)k.Key, v => (SolmetorAction)v.Value);
        }

        /// <summary>
        /// Bind an action and action-object pair to get them wired up
        /// </summary>
        /// <param name="action">An action object</param>
        /// <param name="obj">The UI object</param>
        public void Bind(SolmetorAction action, ISolmetorActionObject obj)
        {
            // Any shortcuts stored in the managed list need to be given to the action
            var shortcutConsumer = obj as IShortcutConsumer;
            // Shortcuts are applied only when PrepareShortcuts ran before Bind; pairs bound
            // earlier get no shortcut.
            if (shortcutConsumer != null && mShortcutManager != null && mShortcutTable != null)
            {
                // search for the shortcut the the action was mapped to
                foreach (KeyValuePair<Keys, SolmetorAction> pair in mShortcutTable)
                {
                    // Actions are matched by reference; if several keys map to the same action,
                    // only the first one enumerated is applied.
                    if (pair.Value == action)
                    {
                        // keyboard has to be prepared for these so that in the menu
                        // where they are to appear, there is a properly space area
                        // where each shortcut is painted, so obj should be
                        // able to handle this situation, but some don't
                        // so a helper function needed getting around the problem
                        shortcutConsumer.SetShortcut(mShortcutManager, pair.Key, action.HintText);
                        break;
                    }
                }
            }

            // The pair is recorded before action.Bind so UnbindAll covers it even though the
            // binding happens afterwards.
            mList.Add(new Pair<SolmetorAction, ISolmetorActionObject>(action, obj));

            action.Bind(obj);
        }

        /// <summary>
        /// Unwires the bindings and shortcuts from the action-object pairs in this list
        /// </summary>
        public void UnbindAll()
        {
            // set each action to the default state, (the disabled state)
            foreach (Pair<SolmetorAction, ISolmetorActionObject> pair in mList)
            {
                // Unbind runs before Dispose so the action releases the object while it is still
                // usable.
                pair.Action.Unbind(pair.Object);
                // The list owns the bound UI objects: they are disposed here, not by their
                // creator.
                pair.Object.Dispose();
            }

            mList.Clear();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // UnbindAll runs before the container is disposed, so every bound object is
                // released and disposed when the component is.
                UnbindAll();

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
