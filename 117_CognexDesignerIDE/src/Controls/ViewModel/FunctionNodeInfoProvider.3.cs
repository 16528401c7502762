using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
   /// <summary>
   /// Node info provider for function libraries.
   /// </summary>
   public class FunctionNodeInfoProvider : ComponentNodeInfoProvider<IFunction>
   {
      ////////////////////////////////////////////////////////////////////////////////
      /// <summary>
      /// Called when model changed.
      /// </summary>
      protected override void OnModelChanged()
      {
         IFunction baseFunction = InternalModel as IFunction;

         // Returns early when the model is the same function, so the types and argument text are
         // not rebuilt and the base notification is not raised again.
         if (baseFunction == Component)
         {
            return;
         }

         // Component is set before the properties below because GetStringForParams reads its
         // arguments.
         Component = baseFunction;

         if (Component == null)
         {
            Type = null;
            ReturnType = null;

            // ArgumentsString is not reset here, so it keeps the text of the previous function.
            this.IsReadOnly = false;
         }
         else
         {
            this.Type = Component.ReturnType;
            this.ReturnType = Component.ReturnType;
            this.ArgumentsString = GetStringForParams();
         }

         base.OnModelChanged();
      } // end OnModelChanged()

      ////////////////////////////////////////////////////////////////////////////////
      /// <summary>
      /// Gets a collection of context menu items.
      /// </summary>
      /// <returns>An array of the context memnu items.</returns>
      public override ContextMenuEntry[] GetContextMenuItems()
      {
         var menuList = new List<ContextMenuEntry>();

         // When the current view does not support the data model feature, the menu is empty rather
         // than showing a disabled entry.
         if (!(Locator.Current.GetInstance<IDevEnvViewManager>().CurrentView.IsUIFeatureSupported(VisibleControls.Project.DataModel)))
         {
            return (ContextMenuEntry[])menuList.ToArray();
         }

         var findReferencesItem = new ContextMenuEntry
         {
            Header = Resources._FindReferences,
            Tooltip = Resources.FindReferences,
            Command = new RelayCommand(FindReferences, o => Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Program)
         };

         menuList.Add(findReferencesItem);

         return (ContextMenuEntry[])menuList.ToArray();
      } // end GetContextMenuItems()

      ////////////////////////////////////////////////////////////////////////////////
      /// <summary>
      /// Gets a string that should be displayed when component is dragged.
      /// </summary>
      /// <returns>String for drag preview.</returns>
      public override string GetDragText()
      {
         string retVal = String.Empty;
         // Each argument becomes "Name=${TypeName}, " inside the outer "${Function:...}" wrapper,
         // and the last separator is trimmed. Two arguments a:int and b:string give
         // "a=${int}, b=${string}".
         ArgumentDescriptor[] argList = ((IFunction)Component).Arguments;

         for (int i = 0; i < argList.Length; i++)
         {
            ArgumentDescriptor arg = argList[i];
            retVal += String.Format("{0}=${1}{2}{3}, ", arg.Name, "{", arg.TypeName, "}");
         }

         // remove trailing comma
         retVal = retVal.TrimEnd(", ".ToCharArray());

         return "${Function:" + ((IFunction)Component).Handle.Name + ";" + retVal + "}";
      } // end GetDragText()

      ////////////////////////////////////////////////////////////////////////////////
      /// <summary>
      /// Gets the string we'll display for the params.
      /// </summary>
      /// <returns>Parameter string.</returns>
      private string GetStringForParams()
      {
         string retVal = String.Empty;
         ArgumentDescriptor[] argList = ((IFunction)Component).Arguments;

         for (int i = 0; i < argList.Length; i++)
         {
            ArgumentDescriptor arg = argList[i];
            // This trim removes the trailing ", " left by the last argument. It would also strip
            // any comma or space at the end of the last type name. With no arguments the result is
            // an empty string.
            retVal += String.Format("{0} : {1}, ", arg.Name, arg.TypeName);
         }

         // remove trailing comma
         retVal = retVal.TrimEnd(", ".ToCharArray());

         return retVal;
      } // end GetStringForParams()

      ////////////////////////////////////////////////////////////////////////////////
      /// <summary>
      /// Implements FindReferences.
      /// </summary>
      /// <param name="o">Arg object.</param>
      private static void FindReferences(object o)
      {
         // The command parameter is expected to be an array of tree nodes. Only the first node is
         // searched, and an empty array does nothing.
         RegisterTreeNodeViewModel node = ((RegisterTreeNodeViewModel[])o).FirstOrDefault();

         if (node == null)
         {
            return;
         }

         var referenceSearch = true;

         // Perform the search
         Searcher.OpenSearch(node.InfoProvider.Component.Handle.Name, referenceSearch);
      }

      ////////////////////////////////////////////////////////////////////////////////
      /// <summary>
      /// Will filter a resource based on a filter.    
      /// </summary>
      /// <param name="filter">The filter to use.</param>
      /// <returns>true if matched and should stay, false if not and should be hidden from tree.</returns>
      public override bool Filter(IRegisterBrowserFilter filter)
      {
         if (!filter.EnableFunctions)
         {
            return false;
         }

         // check to make sure we don't want to not show this one
         if (Component.IsObsolete)
         {
            return false;
         }

         // Automatically handle return type filtering
         if (filter.FilterByToDataType != null)
         {
            if (!(TypeHelper.IsTypeCompatible(Component.ReturnType, filter.FilterByToDataType)))
            {
               return false;
            }
         }

         // Automatically handle arg filtering
         if (filter.FilterByFromDataType != null)
         {
            // Both type filters test the return type, with the filter type in opposite argument
            // positions. Compatibility is checked toward the filter type here and from it above.
            bool typeMatch = TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, Component.ReturnType);

            if (!typeMatch)
            {
               return false;
            }
         }

         // Check for name match too
         if (!StringUtil.SearchTermMatches(Component.Handle.Name, filter.FilterText))
         {
            if (this.DisplayedReturnType == null || !StringUtil.SearchTermMatches(DisplayedReturnType, filter.FilterText))
            {
               return false;
            }
            else
            {
               return true;
            }
         }
         else
         {
            return true;
         }
      }

      ////////////////////////////////////////////////////////////////////////////////
      #region Static Members

      /// <summary>
      /// Initializes the <see cref="FunctionNodeInfoProvider"/> class.
      /// </summary>
      static FunctionNodeInfoProvider()
      {
         // The function image is loaded once, when the class is first used, and is shared by all
         // instances.
         FunctionNodeInfoProvider.FunctionImage = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.IDE;component/Resources/Images/Function.png"));
      }

      #endregion // Static Members
      ////////////////////////////////////////////////////////////////////////////////
   }
}
