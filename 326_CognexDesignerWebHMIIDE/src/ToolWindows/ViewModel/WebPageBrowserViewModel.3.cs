using System;
using System.Linq;
using System.Windows.Media.Imaging;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Themes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.Actions;
using Cognex.Designer.WebHMI.IDE.Internal;
using Cognex.Designer.WebHMI.IDE.Properties;
using Cognex.Designer.WebHMI.IDE.WebEditors;

namespace Cognex.Designer.WebHMI.IDE.ToolWindows.ViewModel
{
   /// <summary>
   /// The view model that backs the web page node information browser.
   /// </summary>
   public partial class WebPageBrowserViewModel : RegisterBrowserViewModel, IWebPageBrowserFilter
   {
      /// <summary>
      /// Gets the context menu entry that allows creating a new web page.
      /// </summary>
      public ContextMenuEntry NewWebPageContextMenuEntry { get; }
      /// <summary>
      /// Gets the context menu entries that allow editing, deleting, and renaming the web page.
      /// </summary>
      public ContextMenuEntry[] ContextMenuEntries { get; }

      /// <summary>
      /// Creates the context menu entry that allows creating a new web page.
      /// </summary>
      /// <returns>The new web page context menu entry.</returns>
      private ContextMenuEntry CreateNewWebPageContextMenuEntry()
      {
         return new ContextMenuEntry
         {
            Header = Resources._NewWebPage,
            Tooltip = Resources.NewWebPage,
            Icon = new BitmapImage( new Uri( images150.newwebpage12 ) ),
            Command = new RelayCommand( _ =>
            {
               // The designer-mode check is repeated here even though CanExecute already tests it,
               // since the command can still be invoked after the mode changes.
               if( _devEnvModeProvider.Mode == DevEnvMode.Designer )
               {
                  WebHMIActions.NewWebPage( null );
               }
            }, _ => _devEnvModeProvider.Mode == DevEnvMode.Designer )
         };
      }

      /// <summary>
      /// Creates the context menu entries of a web page node.
      /// </summary>
      /// <returns>The web page context menu entries.</returns>
      private ContextMenuEntry[] CreateContextMenuEntries()
      {
         return new[]
         {
            new ContextMenuEntry
            {
               Header = Resources._Edit,
               Tooltip = Resources.Edit,
               Icon = Images.EditScriptIcon,
               Command = new RelayCommand( obj =>
               {
                  // The execute handler repeats the designer-mode check from CanEdit because the
                  // mode can change between the CanExecute query and execution.
                  if( _devEnvModeProvider.Mode != DevEnvMode.Designer || !( obj is RegisterTreeNodeViewModel[] nodes ) )
                  {
                     return;
                  }
                  foreach( var node in nodes )
                  {
                     // Null entries and nodes that are not web pages are skipped, so a mixed
                     // selection opens editors only for the web pages in it.
                     if( !( node?.InfoProvider is WebPageNodeInfoProvider webPageProvider ) )
                     {
                        continue;
                     }
                     _documentManager.OpenEditor( webPageProvider.WebPage, "" );
                  }
               }, CanEdit )
            },
            new ContextMenuEntry
            {
               Header = Resources._Delete,
               Tooltip = Resources.Delete,
               Icon = Images.DeleteIcon,
               Command = new RelayCommand( obj =>
               {
                  if( _devEnvModeProvider.Mode != DevEnvMode.Designer || !( obj is RegisterTreeNodeViewModel[] nodes ) )
                  {
                     return;
                  }
                  foreach( var node in nodes )
                  {
                     // Non-page nodes are skipped here as well; CanDelete disables the entry
                     // unless every node is a web page, but the execute handler does not rely on
                     // that.
                     if( !( node?.InfoProvider is WebPageNodeInfoProvider webPageProvider ) )
                     {
                        continue;
                     }
                     // A new default page is chosen before the page leaves its parent, so the
                     // startup page is reassigned while the deleted page is still part of the
                     // project.
                     WebUIService.FindAndSetNewDefaultPage( webPageProvider.WebPage );
                     // The editor is closed before the page is removed from its parent, so no open
                     // document keeps pointing at a page that is no longer in the project.
                     _documentManager.CloseEditor( webPageProvider.WebPage, "" );
                     ( (IProjectComponentContainer)webPageProvider.WebPage.Parent ).RemoveChild( webPageProvider.WebPage );
                  }
               }, CanDelete )
            },
            new ContextMenuEntry
            {
               Header = Resources._Rename,
               Tooltip = Resources.Rename,
               Command = new RelayCommand( OnRename, CanRename )
            },
            new ContextMenuEntry
            {
               Header = Resources._SetAsStartupPage,
               Tooltip = Resources.SetAsStartupPage,
               Icon = new BitmapImage( new Uri( images2022.startpage16 ) ),
               Command = new RelayCommand( obj =>
               {
                  var nodes = obj as RegisterTreeNodeViewModel[];
                  // Only the first selected node is used; CanSetAsStartupPage allows just a single
                  // web page selection.
                  var node = nodes?.FirstOrDefault();
                  if( node?.InfoProvider is not WebPageNodeInfoProvider webPageProvider )
                  {
                     return;
                  }
                  // The mode is checked after the node is resolved, so a selection without a web
                  // page node returns whatever the mode is.
                  if( _devEnvModeProvider.Mode != DevEnvMode.Designer )
                  {
                     return;
                  }
                  WebUIService.SetNewDefaultPage( webPageProvider.WebPage );
               }, CanSetAsStartupPage )
            },
            new ContextMenuEntry
            {
               Header = Resources._Properties,
               Tooltip = Resources.PageProperties,
               Command = new RelayCommand( obj =>
               {
                  var nodes = obj as RegisterTreeNodeViewModel[];
                  var node = nodes?.FirstOrDefault();
                  // Only the first node is used, and the properties editor opens only for a web
                  // page in designer mode; otherwise nothing happens.
                  if( node?.InfoProvider is WebPageNodeInfoProvider webPageProvider && _devEnvModeProvider.Mode == DevEnvMode.Designer )
                     WebPages.EditPage( webPageProvider.WebPage );
               }, CanEditProperties )
            }
         };
      }
      /// <summary>
      /// Called when a user attempts to rename a web page.
      /// </summary>
      /// <param name="obj">The web page to rename.</param>
      private void OnRename( object obj )
      {
         // Selections arrive as an array of tree nodes; anything else, or an empty array, leaves
         // the page unchanged.
         if( !( obj is RegisterTreeNodeViewModel[] nodes ) )
            return;
         var node = nodes.FirstOrDefault();
         if( node == null )
            return;
         if( !( node.InfoProvider is WebPageNodeInfoProvider webPageProvider ) )
            return;
         if( _devEnvModeProvider.Mode != DevEnvMode.Designer )
            return;
         var dialog = new SimpleTextInputDialog();
         dialog.Title = Resources.Rename;
         dialog.SubHeading = Resources.EnterNewName;
         // The dialog starts with the current name so the user edits it rather than retyping it.
         dialog.UserInput = webPageProvider.WebPage.Name;
         // Keeping the current name counts as valid, so the dialog can be accepted unchanged;
         // without this the page's own name would be rejected by the sibling check as already
         // existing.
         dialog.InputValidator = name => name == webPageProvider.WebPage.Name ? null : ValidateWebPageName( _register, webPageProvider.WebPage, name );

         bool? res = WindowManager.ShowCenteredDialog( dialog );
         // A null or false result, such as a cancelled dialog, leaves the name unchanged.
         if( res != true )
         {
            return;
         }
         // The rename goes through the register and not straight to the page, so the register's
         // name rules and bookkeeping apply to the new name.
         _register.ChangeComponentName( webPageProvider.WebPage, dialog.UserInput );
      }

      /// <summary>
      /// Checks if the selected web page is valid for renaming.
      /// </summary>
      /// <param name="obj">The web page to rename.</param>
      /// <returns>True if the web page is valid for renaming, otherwise false. </returns>
      private bool CanRename( object obj ) => _devEnvModeProvider.Mode == DevEnvMode.Designer && IsSingleSelect( obj );
      /// <summary>
      /// Checks if the web page is valid for deletion
      /// </summary>
      /// <param name="obj">The web page to delete.</param>
      /// <returns>True if the web page is valid for deletion, otherwise false.</returns>
      private bool CanDelete( object obj ) => _devEnvModeProvider.Mode == DevEnvMode.Designer && IsAtLeastSingleSelect( obj );
      /// <summary>
      /// Checks if the selected web page is valid for editing.
      /// </summary>
      /// <param name="obj">The web page to edit.</param>
      /// <returns>True if the web page is valid for editing, otherwise false.</returns>
      private bool CanEdit( object obj ) => _devEnvModeProvider.Mode == DevEnvMode.Designer && IsAtLeastSingleSelect( obj );

      /// <summary>
      /// Checks if the selected web page can be set as the startup page.
      /// </summary>
      /// <param name="obj">The web page to be checked.</param>
      /// <returns>True if the web page is valid to set as startup page, otherwise false.</returns>
      private bool CanSetAsStartupPage( object obj ) => _devEnvModeProvider.Mode == DevEnvMode.Designer && !IsDefaultPage( obj ) && IsSingleSelect( obj );
      /// <summary>
      /// Checks if the selected web page is valid for editing properties.
      /// </summary>
      /// <param name="obj">The web page to be checked.</param>
      /// <returns>True if the web page is valid for editing properties, otherwise false.</returns>
      private bool CanEditProperties( object obj ) => _devEnvModeProvider.Mode == DevEnvMode.Designer && IsSingleSelect( obj );
      /// <summary>
      /// Checks if the selected node is a web page.
      /// </summary>
      /// <param name="obj">The object to be checked.</param>
      /// <returns>True if the node is single select web page, otherwise false.</returns>
      private static bool IsSingleSelect( object obj ) => IsAtLeastSingleSelect( obj ) && !IsMultiSelect( obj );
      /// <summary>
      /// Checks if the selected node is a multi-select web page.
      /// </summary>
      /// <param name="obj">The web page to be checked.</param>
      /// <returns>True if the node is multi-select web page, otherwise false.</returns>
      private static bool IsMultiSelect( object obj ) =>
          ( obj as RegisterTreeNodeViewModel[] )?.Count( node => node?.InfoProvider is WebPageNodeInfoProvider ) > 1;
      /// <summary>
      /// Checks if the selected node is atleast signle selected web page.
      /// </summary>
      /// <param name="obj">The web page to be checked.</param>
      /// <returns>True if the node is atleast single selected web page, otherwise false.</returns>
      private static bool IsAtLeastSingleSelect( object obj ) =>
         obj is RegisterTreeNodeViewModel[] nodes && nodes.Length > 0 && nodes.All( node => node?.InfoProvider is WebPageNodeInfoProvider );
      /// <summary>
      /// Checks properties of startup page.
      /// </summary>
      /// <param name="obj">The web page to be checked.</param>
      /// <returns>True if the selected node is a startup page, otherwise false.</returns>
      private static bool IsDefaultPage( object obj ) =>
         ( obj as RegisterTreeNodeViewModel[] )?.FirstOrDefault()?.InfoProvider is WebPageNodeInfoProvider webPageProvider &&
         webPageProvider.WebPage.IsDefault;

      /// <summary>
      /// Checks if the page has unique name after the attempted rename.
      /// </summary>
      /// <param name="reg">The object register.</param>
      /// <param name="webPage">The web page being renamed.</param>
      /// <param name="newName">The new name for the web page.</param>
      /// <returns>If the new name is permissible then "null" otherwise an error string.</returns>
      private static string? ValidateWebPageName( IRegister reg, WebPage webPage, string newName )
      {
         // Name uniqueness is checked only among the page's siblings under the same parent
         // container, using an exact, case-sensitive comparison.
         if( ( (IProjectComponentContainer)webPage.Parent ).ChildComponents.Any( wp => wp.Name == newName ) )
         {
            return Resources.NameAlreadyExists;
         }
         string? error = null;
         // The register check runs only after the sibling check passes, so a duplicate name always
         // reports NameAlreadyExists instead of the register's error.
         if( !ObjectRegister.IsRenameValid( reg, webPage.Handle, newName, ref error ) )
         {
            return error;
         }
         // Null means the name is accepted; any non-null string is the message the dialog shows.
         return null;
      }
   }
}
