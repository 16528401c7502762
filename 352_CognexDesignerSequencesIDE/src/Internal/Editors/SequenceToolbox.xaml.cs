/*
 * Builds a tree of draggable block entries that can be dragged to assemble a sequence.
 * UpdateToolbox clears the tree and rebuilds it in two passes. The first pass adds simple blocks
 * from the component register, sorted by short name. The second adds addins compatible with IBlock
 * that lack ManagedAttribute, sorted by category and then name. Each entry is a TextBlock inside a
 * TreeViewItem, filed under a category node that CategoryItem builds from a dotted path. A rename
 * of a tracked block, or some component events, triggers the same full rebuild.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors
{
    /// <summary>
    /// Contains a List of tasks (blocks) that the user could from use to assemble the Sequence.
    /// </summary>
    internal partial class SequenceToolbox : Cognex.Designer.IDE.ToolWindows.Internal.ToolViewModelBase
    {

        #region Fields (1)

        /// <summary>
        /// Holds the handles of simple blocks whose NameChanged is subscribed in AddImplementation.
        /// UpdateToolbox walks this list to unsubscribe before emptying it.
        /// </summary>
        private readonly List<Handle> m_addedTasks = new List<Handle>();

        #endregion Fields 

        #region Methods (12)

		// Public Methods (1) 

        /// <summary>
        /// Updates the tool window based on the <see cref="IBlock"/>s in the system.
        /// </summary>
        public void UpdateToolbox()
        {
            // remove listener
            foreach (Handle handle in m_addedTasks)
            {
                handle.NameChanged -= EventHandlerUtils.MakeWeakEvent<NameChangedEventArgs>(OnNameChanged, (object)handle, "NameChanged"); // 378 names the event the weak handler leaves
            }
            // Emptying the list and the tree together makes every rebuild start from nothing, so
            // category nodes are recreated rather than reused across rebuilds.
            m_addedTasks.Clear();
            treeViewToolbox.Items.Clear();

            // add all managed blocks to the toolbox
            IApplicationComponent[] simpleBlocks = Host.Register.FindComponents(typeof(ISimpleBlock));
            // Simple blocks are added before the unmanaged addins, so in a shared category they
            // appear first, in ShortName order.
            foreach (var addin in from block in simpleBlocks orderby block.Handle.ShortName select block)
            {
                ISimpleBlock simpleBlock = addin as ISimpleBlock;
                AddImplementation(simpleBlock);
            }

            // add all non-managed blocks to the toolbox
            List<Addin> list = new List<Addin>();
            Addin[] blocks = Host.Addins.FindCompatibleAddins(typeof(IBlock));
            foreach (Addin addin2 in blocks)
            {
                // The inherit flag is false, so only ManagedAttribute placed on the addin type
                // itself causes it to be skipped here.
                if (addin2.Type.GetCustomAttributes(typeof(ManagedAttribute), false).Length != 0)
                {
                    continue;
                }
                list.Add(addin2);
            }
            // For example, the pairs (Math, Add), (IO, Read) and (Math, Abs) are added as IO/Read,
            // Math/Abs, Math/Add.
            foreach (Addin block3 in list.OrderBy((Addin b) => b.Category).ThenBy((Addin b) => b.Name))
            {
                AddImplementation(block3);
            }
        }

		// Private Methods (9) 

        /// <summary>
        /// Occurs when run-time starts.
        /// </summary>
        private void Host_RunTimeStarted(object sender, EventArgs e)
        {
            // While run-time is running the toolbox accepts input; Host_RunTimeStopped disables it
            // again.
            IsEnabled = true;
        }

        /// <summary>
        /// Occurs when run-time stops.
        /// </summary>
        private void Host_RunTimeStopped(object sender, EventArgs e)
        {
            IsEnabled = false;
        }

        /// <summary>
        /// Adds a new Toolbox Item.
        /// </summary>
        /// <param name="block">The implementation of the <see cref="ISimpleBlock"/> to be added.</param>
        private void AddImplementation(ISimpleBlock block)
        {
            // when you add a split you must track it's name and register an event handler
            TreeViewItem newItem = new TreeViewItem();
            TextBlock textBlock = new TextBlock();
            textBlock.Text = block.Handle.ShortName;
            // The Tag carries the block itself, which textBlock_PreviewMouseLeftButtonDown hands
            // over as the drag data.
            textBlock.Tag = block;
            m_addedTasks.Add(block.Handle);
            // With this subscription, renaming the block calls OnNameChanged, which rebuilds the
            // whole toolbox.
            block.Handle.NameChanged += EventHandlerUtils.MakeWeakEvent<NameChangedEventArgs>(OnNameChanged, (object)(block as IApplicationComponent).Handle, "NameChanged");
            newItem.Header = textBlock;
            // The category and tooltip come from the component data of the block's runtime type,
            // not from its handle.
            ComponentData scd = ObjectExplorer.GetNameCategoryDescription(block.GetType());
            if (!string.IsNullOrEmpty(scd.Description))
            {
                newItem.ToolTip = scd.Description;
            }

            // A dotted category name produces nested nodes, one per segment.
            CategoryItem(scd.CategoryInfo.Name).Items.Add(newItem);
            textBlock.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(textBlock_PreviewMouseLeftButtonDown);
        }

        /// <summary>
        /// Adds a new Toolbox item.
        /// </summary>
        /// <param name="block">The <see cref="Addin">Addin</see> instance of the block to be added.</param>
        private void AddImplementation(Addin block)
        {
            TreeViewItem newItem = new TreeViewItem();
            TextBlock textBlock = new TextBlock();
            // An addin with a null, empty or whitespace name gets no entry, and the items created
            // above are simply dropped.
            if (string.IsNullOrWhiteSpace(block.Name))
            {
                return;
            }
            textBlock.Text = block.Name;
            textBlock.Tag = block;
            newItem.Header = textBlock;
            if (!string.IsNullOrEmpty((string)block.Description))
            {
                newItem.ToolTip = block.Description;
            }
            textBlock.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(textBlock_PreviewMouseLeftButtonDown);
            // Addins without a category are filed under a top-level General node.
            string category = string.IsNullOrEmpty(block.Category) ? "General" : block.Category;
            CategoryItem(category).Items.Add(newItem);
        }

        /// <summary>
        /// Walks the dot-separated path and returns the deepest node, reusing existing nodes and
        /// creating missing ones. For example, "Vision.Blob" finds or creates the top-level Vision
        /// node, then its Blob child. A later "vision.blob" lands in the same nodes, because the
        /// lookups ignore case.
        /// </summary>
        private TreeViewItem CategoryItem(string category)
        {
            string[] split = category.Split('.');
            TreeViewItem item = null;
            string s;
            TreeViewItem newItem;
            string[] array = split;
            for (int i = 0; i < array.Length; i++)
            {
                s = array[i];
                if (item == null)
                {
                    // At the first segment there is no parent yet, so the search runs over the
                    // tree's top-level items.
                    newItem = this.FindcategoryItem(s);
                }
                else
                {
                    newItem = this.FindCategoryItem(item, s);
                }
                if (newItem == null)
                {
                    newItem = new TreeViewItem();
                    newItem.Header = s;
                    // The Tag keeps the segment text, and the Find methods match on it rather than
                    // on Header.
                    newItem.Tag = s;
                    if (item == null)
                    {
                        treeViewToolbox.Items.Add(newItem);
                    }
                    else
                    {
                        item.Items.Add(newItem);
                    }
                }
                item = newItem;
            }
            return item;
        }

        /// <summary>
        /// Occurs when the name of the block has been changed.
        /// </summary>
        private void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            // A single rename rebuilds every entry instead of updating one item.
            UpdateToolbox();
        }

        private TreeViewItem FindcategoryItem(string category)
        {
            foreach (TreeViewItem item in treeViewToolbox.Items)
            {
                // Convert.ToString turns a null Tag into an empty string before the
                // case-insensitive comparison.
                if (string.Compare(Convert.ToString(item.Tag), category, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return item;
                }
            }
            return null;
        }

        private TreeViewItem FindCategoryItem(TreeViewItem parent, string category)
        {
            foreach (TreeViewItem child in (IEnumerable)parent.Items)
            {
                if (string.Compare(Convert.ToString(child.Tag), category, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return child;
                }
            }
            return null;
        }

        private void textBlock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock label = (TextBlock)sender;
            // The payload is either an ISimpleBlock or an Addin, depending on which
            // AddImplementation created the label, and only the copy effect is offered.
            DragDrop.DoDragDrop(label, label.Tag, DragDropEffects.Copy);
        }


		// Instance Event Handlers (2) 

		             private void OnComponentRenamed(object sender, ComponentEventArgs e)
        {
            // Any exception from the lookup is swallowed, which leaves the toolbox as it was. A
            // rebuild happens only when the renamed component is a simple block.
            try
            {
                IApplicationComponent appComponent = Host.Register.GetComponent(e.Handle.Ptr) as IApplicationComponent;
                if ((appComponent as ISimpleBlock) != null)
                {
                    UpdateToolbox();
                }
            }
            catch (Exception)
            {
            }
        }


		private void OnComponentRemoved(object sender, ComponentEventArgs e)
        {
            // This check tests the sender itself, not the component named by the event's handle as
            // OnComponentRenamed does.
            if ((sender as ISimpleBlock) != null)
            {
                UpdateToolbox();
            }
        }


        #endregion Methods 
    }
}
