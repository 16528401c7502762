/*
 * Routes navigation requests to INavigator objects created from compatible addins.
 * CreateNavigators must run first to fill the shared static list, or every lookup finds no
 * navigator. A target is resolved as a registered component, then as component plus trailing
 * member. Otherwise the raw text goes to the TagSearcher tool window. GetNavigationPaths asks each
 * navigator to list paths for every registered component.
 */
namespace Cognex.Designer.IDE.Internal.Search
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.ToolWindows.Internal;
    using NLog;
    using System;
    using System.Collections.Generic;

    public sealed class Navigator
    {
        /// <summary>
        /// CreateNavigators only runs its body while this flag is false.
        /// </summary>
        private static bool _creating;
        private static readonly Logger Log = SystemLog.GetCurrentClassLogger();
        /// <summary>
        /// Kept in addin discovery order, which decides which navigator wins when several can
        /// handle the same target.
        /// </summary>
        private static readonly List<INavigator> _navigators = new List<INavigator>();

        private Navigator()
        {
        }

        public static NavigationPath[] GetNavigationPaths()
        {
            List<NavigationPath> paths = new List<NavigationPath>();
            foreach (IApplicationComponent component in Host.Register.GetAll())
            {
                // Components form the outer loop, so the result is grouped by component. It is
                // empty when no navigators have been created.
                foreach (INavigator navigator2 in _navigators)
                {
                    if (navigator2.CanList(component))
                    {
                        paths.AddRange(navigator2.List(component));
                    }
                }
            }
            return paths.ToArray();
        }

        public static void NavigateToUri(string uri)
        {
            try
            {
                string path = uri.Remove(0, "InSightExplorer://".Length).TrimEnd(new char[] { '/' });
                // The cast chooses the overload taking NavigationParameterDictionary, because a
                // bare null would be ambiguous against NavigateTo(string, string).
                NavigateTo(path, (NavigationParameterDictionary) null);
            }
            catch (Exception exception)
            {
                Log.DebugException("Unabe to navigate to " + uri, exception);
            }
        }

        public static void NavigateTo(string fullPath, NavigationParameterDictionary parameters = null)
        {
            if (Host.Register.Exists(fullPath))
            {
                NavigateTo(fullPath, "", parameters);
                return;
            }
            // Splits at the last dot. For example, "Tasks.Task1.Run" gives component "Tasks.Task1"
            // and path "Run", and this is tried only if that component exists.
            int index = fullPath.LastIndexOf('.');
            if (index != -1)
            {
                string component = fullPath.Substring(0, index);
                string path = fullPath.Substring(index + 1, fullPath.Length - index - 1);
                if (Host.Register.Exists(component))
                {
                    NavigateTo(component, path, parameters);
                    return;
                }
            }
            try
            {
                // As a fallback, the full text is searched as a tag name. Any failure here is
                // swallowed, so navigation never throws to the caller.
                TagSearcher searcher = DocumentManager.GetToolWindow("TagSearcher") as TagSearcher;
                if (searcher != null)
                {
                    searcher.Search(fullPath, false);
                }
            }
            catch (Exception)
            {
            }
        }

        public static void NavigateTo(string component, string path)
        {
            // An unknown component does nothing here: there is neither a tag-search fallback nor a
            // log entry.
            if (Host.Register.Exists(component))
            {
                NavigateTo(component, path, null);
            }
        }

        internal static void CreateNavigators()
        {
            if (!_creating)
            {
                Addin[] implementations = Host.Addins.FindCompatibleAddins(typeof(INavigator));
                foreach (Addin addin in implementations)
                {
                    if (Log.IsTraceEnabled)
                    {
                        Log.Trace("Creating search/navigator object: {0}", addin.FullName);
                    }
                    try
                    {
                        // An addin that fails to construct is logged and skipped, so the remaining
                        // navigators still load.
                        _navigators.Add((INavigator) addin.CreateInstance());
                    }
                    catch (Exception exception)
                    {
                        Log.InfoException("Unable to create search/navigator object: " + addin.FullName, exception);
                    }
                }
                _creating = false;
            }
        }

        private static void NavigateTo(string component, string path, NavigationParameterDictionary parameters = null)
        {
            IApplicationComponent value = Host.Register.GetComponent(component);
            // The first navigator whose CanNavigate accepts the target handles it. If none does,
            // the call silently does nothing.
            foreach (INavigator item in _navigators)
            {
                if (item.CanNavigate(value, path))
                {
                    item.NavigateTo(value, path, parameters);
                    return;
                }
            }
        }
    }
}
