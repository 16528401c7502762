/*
 * Context menu that offers types to choose from. Two submenus are filled from the popular system
 * type names and the popular VisionPro type names in settings. Below them come a Browse item that
 * opens CogTypeSelectorDialog, a separator, and the recently used types. Every choice, whether a
 * menu item or a confirmed dialog, is raised through TypeSelected as a CogSelectedType. The items
 * are built once in the constructor, so later changes to the settings lists do not appear in an
 * existing menu.
 */
using System;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolGroup.Properties;
using Cognex.VisionPro.Internal;
using System.Reflection;

namespace Cognex.VisionPro.ToolBlock.Implementation
{
    public class CogTSContextMenu : ContextMenuStrip
    {

        #region Private classes

        /// <summary>
        /// Carries the chosen type to TypeSelected handlers. Its SelectedType property can also be
        /// set after construction.
        /// </summary>
        public class CogTypeSelectedEventArgs : EventArgs
        { 
            private CogSelectedType mSelectedType;
            public CogTypeSelectedEventArgs(CogSelectedType selectedType)
            {
                mSelectedType = selectedType;
            }

            public CogSelectedType SelectedType { get { return mSelectedType; } set { mSelectedType = value; } }
        }

        /// <summary>
        /// Menu item that remembers its CogSelectedType, so the shared click handler can recover
        /// the choice from the sender.
        /// </summary>
        private class CogTSMenuItem : ToolStripMenuItem
        {
            private CogSelectedType mSelectedType;

            /// <summary>
            /// The text is a localized prefix followed by the type's display name, and the item's
            /// Name is the assembly-qualified name. Building the text resolves the type name when
            /// the menu is constructed.
            /// </summary>
            public CogTSMenuItem(CogSelectedType selctedType, EventHandler onClick)
                : base(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkTracingCollecitonAddNewMenu") + " " + selctedType.GetTypeDisplayName(), null, onClick, selctedType.AssemblyQualifiedName)
            {
                mSelectedType = selctedType;
            }

            public CogSelectedType SelectedType()
            {
                return mSelectedType;
            }
        }

        #endregion

        #region Public events

        public event EventHandler<CogTypeSelectedEventArgs> TypeSelected;

        #endregion

        #region Construction

        public CogTSContextMenu()
        {
            this.PopulateMenu();
        }
        #endregion

        #region Construction helper methods

        private void PopulateMenu()
        {
            ShowImageMargin = false;
            ShowCheckMargin = false;

            ToolStripMenuItem systemTypesDd = new ToolStripMenuItem(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkTracingCollectionSystemTypesMenu"), null, null, "systemTypesDropDown");
            ToolStripMenuItem visionProTypesDd = new ToolStripMenuItem(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkTracingCollectionVisionProTypesMenu"), null, null, "visionProTypesDropDown");
            Items.Add(systemTypesDd);
            Items.Add(visionProTypesDd);

            // Every entry is wrapped in CogSelectedType, so an empty entry in either popular list
            // makes the constructor throw ArgumentException.
            foreach (string assQualName in Settings.Default.PopularSystemTypes)
            {
                CogSelectedType selType = new CogSelectedType(assQualName);
                CogTSMenuItem item = new CogTSMenuItem(selType, InternalTypeSelected);
                systemTypesDd.DropDownItems.Add(item);
            }

            foreach (string assQualName in Settings.Default.PopularVisionProTypes)
            {
                CogSelectedType selType = new CogSelectedType(assQualName);
                CogTSMenuItem item = new CogTSMenuItem(selType, InternalTypeSelected);
                visionProTypesDd.DropDownItems.Add(item);    
            }


            ToolStripMenuItem browse = new ToolStripMenuItem(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ToolGroup.Implementation.Resources.CogResourceKeys), "RkTracingCollectionBrowseMenu"), null, Browse, "browse");
            Items.Add(browse);

            Items.Add(new ToolStripSeparator());

            // The recent-types setting is null until something has been stored. A collection is
            // created here so the loop can run, but it is not saved.
            if (Settings.Default.RecentlyUsedTypes == null)
                Settings.Default.RecentlyUsedTypes = new System.Collections.Specialized.StringCollection();
            foreach (string assQualName in Settings.Default.RecentlyUsedTypes)
            {
                CogSelectedType selType = new CogSelectedType(assQualName);
                CogTSMenuItem item = new CogTSMenuItem(selType, InternalTypeSelected);
                Items.Add(item);
            }
        }


        private void Browse(object sender, EventArgs e)
        {
            // The dialog is created inside a new AppDomain. Because a Form is a
            // MarshalByRefObject, CreateInstanceAndUnwrap returns a proxy, used here through
            // ITypeSelectorDialog. Anything the dialog loads into that domain is released when the
            // domain is unloaded.
            AppDomain appDomain = AppDomain.CreateDomain("Second Domain");
            try
            {

                ITypeSelectorDialog dlg = (ITypeSelectorDialog)appDomain.CreateInstanceAndUnwrap(typeof(CogTypeSelectorDialog).Assembly.FullName, typeof(CogTypeSelectorDialog).FullName);
                DialogResult result = dlg.ShowDialog();

                // An OK result implies a type was selected, so the event argument is not null. The
                // CogSelectedType comes back across the domain boundary by serialization.
                if (result == DialogResult.OK)
                    this.OnTypeSelected(new CogTypeSelectedEventArgs(dlg.SelectedType()));
            }
            finally
            {
                // The domain is unloaded even if the dialog throws. Handlers of TypeSelected have
                // already run by this point.
                AppDomain.Unload(appDomain);
            }
        }

        /// <summary>
        /// Only CogTSMenuItem instances register this handler, so the sender is the clicked item.
        /// </summary>
        private void InternalTypeSelected(object sender, EventArgs e)
        {
            CogTSMenuItem item = sender as CogTSMenuItem;
            OnTypeSelected(new CogTypeSelectedEventArgs(item.SelectedType()));
        }

        /// <summary>
        /// Nothing happens when there are no subscribers. Because the method is protected, derived
        /// menus can raise the event too.
        /// </summary>
        protected void OnTypeSelected(CogTypeSelectedEventArgs args)
        {
            if (TypeSelected != null)
                TypeSelected(this, args);
        }
        #endregion
    }
}
