/*
 * Represents a function as a node in the register tree UI. The constructor caches the function,
 * sets a shared icon and resolves the view manager once. When the underlying model changes,
 * OnModelChanged refreshes the type, return type and argument summary, then lets the base class
 * react. GetContextMenuItems offers a find-references entry whose command opens a search for the
 * first selected node. GetDragText builds the drag payload, and Filter decides whether the node is
 * shown for a given register browser filter.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;
using System;
using System.Linq;
using System.Windows.Media;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    /// <summary>
    /// Defines how a Function shall be represented in the UI
    /// </summary>
    public class FunctionNodeInfoProvider : ComponentNodeInfoProvider<IFunction>
    {
        /// <summary>
        /// Static, so the icon is loaded from the assembly resource once and shared by every
        /// instance.
        /// </summary>
        static readonly ImageSource imageSource = AssemblyResourceLoader.GetImage(new Uri("/images/common/editor function icon_16px.ico", UriKind.Relative));
        private readonly IDevEnvViewManager devEnvViewManager;
        private IFunction function;

        /// <summary>
        /// Constructor for the FunctionNodeInfoProvider.
        /// </summary>
        /// <param name="function">The function which will be displayed in the UI</param>
        public FunctionNodeInfoProvider(IFunction function) : base(function, null, true)
        {
            this.function = function;
            Icon = imageSource;

            // Resolved once here; GetContextMenuItems reads its CurrentView on every call.
            this.devEnvViewManager = Locator.Current.GetInstanceOrDefault<IDevEnvViewManager>();
        }

        #region Base class methods implementations

        protected override void OnModelChanged()
        {
            IFunction function = InternalModel as IFunction;

            // Same reference as the cached function means nothing changed, so the refresh and the
            // base notification are skipped.
            if(function == this.function)
            {
                return;
            }

            // Must be assigned before GetArgumentsString runs, because that method reads this
            // field rather than the local.
            this.function = function;

            if(function != null)
            {
                // Type and ReturnType both take the function's return type.
                Type = function.ReturnType;
                ReturnType = function.ReturnType;
                ArgumentsString = GetArgumentsString();
            }
            else
            {
                // With no model, both types are cleared and IsReadOnly is reset to false, while
                // ArgumentsString keeps its previous text.
                Type = null;
                ReturnType = null;
                IsReadOnly = false;
            }
            
            base.OnModelChanged();
        }

        /// <summary>
        /// Function used to request possible context menu options from the UI widget
        /// </summary>
        /// <returns></returns>
        public override ContextMenuEntry[] GetContextMenuItems()
        {
            var items = new System.Collections.Generic.List<ContextMenuEntry>();
            // The entry is added only when the current view supports the "FindReferences" feature;
            // otherwise an empty array is returned.
            if (devEnvViewManager.CurrentView.IsUIFeatureSupported("FindReferences"))
            {
                // CanExecute asks the mode provider on each check, so the command is enabled only
                // while the IDE is in Program mode.
                ContextMenuEntry contextMenuEntry = new ContextMenuEntry
                {
                    Header = Resources._FindReferences,
                    Tooltip = Resources.FindReferences,
                    Command = new RelayCommand(ShowReferencesAction, (x) => Locator.Current.GetInstance<Editor.Modes.IDevEnvModeProvider>().Mode == Editor.Modes.DevEnvMode.Program)
                };

                items.Add(contextMenuEntry);
            }

            return items.ToArray();
        }

        public override string GetDragText()
        {
            string s = string.Empty;
            var arguments = function.Arguments;

            // Example: arguments a and b build "a,b,", and the trim leaves "a,b"; with no
            // arguments the list is empty.
            for (int i = 0; i < arguments.Length; i++)
            {
                var arg = arguments[i];
                s += string.Format("{0},", arg.Name);
            }

            s = s.TrimEnd(",".ToCharArray()); // remove the last , you can not mix seperator. 
            // Example: function Foo with arguments x and y yields "Function:<Foo>(x,y)".
            return "Function:<" + this.function.Handle.Name + ">(" + s + ")";// Important: Do NOT localize this string as it is used for the drag operation itself. 
        }

        private string GetArgumentsString()
        {
            var res = string.Empty;
            var arguments = function.Arguments;

            for (var i = 0; i < arguments.Length; i++)
            {
                var arg = arguments[i];
                // Example: x of type Int32 and y of type String give "x : Int32,y : String" once
                // the trailing comma is trimmed.
                res += string.Format("{0} : {1},", arg.Name, arg.TypeName);
            }

            res = res.TrimEnd(",".ToCharArray()); // remove the last , you can not mix seperator. 
            return res;
        }

        private static void ShowReferencesAction(object o)
        {
            // The command parameter must be an array of selected nodes, or the cast throws; only
            // the first node is used, and an empty array does nothing.
            RegisterTreeNodeViewModel[] names = (RegisterTreeNodeViewModel[])o;
            var function = names.FirstOrDefault();
            if(function == null)
            {
                return;
            }

            Searcher.OpenSearch(function.InfoProvider.Component.Handle.Name, true);
        }
        #endregion

        #region ITreeNodeInfoProvider Members

        /// <summary>
        /// Determines whether the provider should be included by the provided filter.
        /// </summary>
        /// <param name="filter">The filter to use</param>
        /// <returns>true when it should be shown</returns>
        public override bool Filter(IRegisterBrowserFilter filter)
        {
            // Checks run in order and any failure hides the node: functions disabled, obsolete
            // function, then each type constraint that is set.
            if (!filter.EnableFunctions)
            {
                return false;
            }

            if (function.IsObsolete)
            {
                return false;
            }

            if (filter.FilterByToDataType != null)
            {
                if (!TypeHelper.IsTypeCompatible(function.ReturnType, filter.FilterByToDataType))
                {
                    return false;
                }
            }

            if (filter.FilterByFromDataType != null)
            {
                // The argument order is swapped relative to the to-type check above: the filter's
                // source type is tested against the return type.
                if (!TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, function.ReturnType))
                {
                    return false;
                }
            }

            // Once the type checks pass, a text match on the handle name shows the node; otherwise
            // the displayed return type is matched if it exists.
            if (StringUtil.SearchTermMatches(function.Handle.Name, filter.FilterText))
            {
                return true;
            }

            if (DisplayedReturnType != null)
            {
                return StringUtil.SearchTermMatches(DisplayedReturnType, filter.FilterText);
            }

            return false;
        }

        #endregion
    }
}
