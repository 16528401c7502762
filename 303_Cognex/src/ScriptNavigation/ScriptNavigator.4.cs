/*
 * Lets the IDE list the script points of scriptable components and jump into one of them.
 * NavigateTo reads up to three optional integers from the parameters dictionary into line, column
 * and length, each staying -1 when absent, and hands them with the path to the script editor. List
 * turns each script point into a NavigationPath labelled with the component's handle name joined
 * to the point's Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.IDE.Internal;

namespace ScriptNavigation
{
    internal class ScriptNavigator : ApplicationComponent, INavigator
    {
        public bool CanNavigate(IApplicationComponent component, string path)
        {
            // Only the component type and a non-empty path are checked, not whether a script point
            // with that Id exists.
            return component is IScriptableObject && !string.IsNullOrEmpty(path);
        }

        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            // Direct cast: a component that is not an IScriptableObject throws
            // InvalidCastException, so CanNavigate should be consulted first.
            IScriptableObject scriptableObject = (IScriptableObject)component;
            // -1 marks a position that was not supplied; the context menu entry passes the same -1
            // values when it opens a script.
            int line = -1;
            int column = -1;
            int length = -1;
            // The null-conditional yields null for a null dictionary, and comparing with true
            // turns that into false, so no dictionary leaves all three values at -1.
            if (parameters?.ContainsKey((string)StringResources.Current.BS3rToU8pU(2660)) == true)
            {
                // Convert.ToInt32 accepts boxed numbers and numeric strings; a null value gives 0,
                // and an unconvertible one throws.
                line = Convert.ToInt32(parameters[((string)StringResources.Current.BS3rToU8pU(2660))]);
            }

            if (parameters?.ContainsKey((string)StringResources.Current.BS3rToU8pU(2684)) == true)
            {
                column = Convert.ToInt32(parameters[((string)StringResources.Current.BS3rToU8pU(2684))]);
            }

            if (parameters?.ContainsKey((string)StringResources.Current.BS3rToU8pU(2708)) == true)
            {
                length = Convert.ToInt32(parameters[((string)StringResources.Current.BS3rToU8pU(2708))]);
            }

            Cognex.Designer.IDE.Internal.Actions.Scripts.Edit(scriptableObject, path, line, column, length);
        }

        public bool CanList(IApplicationComponent component)
        {
            return component is IScriptableObject;
        }

        public NavigationPath[] List(IApplicationComponent component)
        {
            NavigationPathBuilder builder = new NavigationPathBuilder();
            builder.scriptableObj = (IScriptableObject)component;
            // A null ScriptPoints collection yields an empty array, never null.
            if (builder.scriptableObj.ScriptPoints == null)
            {
                return new NavigationPath[0];
            }

            return builder.scriptableObj.ScriptPoints.Select(new System.Func<Cognex.Designer.Scripting.ScriptablePoint, NavigationPath>(builder.BuildNavigationPath)).ToArray();
        }

        public ScriptNavigator()
        {
            StartupInitializer.Instance.dlhrQVNzieUtU();
        }

        private sealed class NavigationPathBuilder
        {
            public IScriptableObject scriptableObj;
            public NavigationPathBuilder()
            {
                StartupInitializer.Instance.dlhrQVNzieUtU();
            }

            public NavigationPath BuildNavigationPath(Cognex.Designer.Scripting.ScriptablePoint sp)
            {
                // The label is the handle name, a separator taken from the string resources, and
                // the point's Id; the second argument is empty and the icon is a 16-pixel image
                // loaded by resource name.
                return new NavigationPath(scriptableObj.Handle.Name + (string)StringResources.Current.BS3rToU8pU(3174) + sp.Id, "", (System.Windows.Media.ImageSource)AssemblyResourceLoader.GetImage((string)StringResources.Current.BS3rToU8pU(3536), 16));
            }
        }
    }
}
