/*
 * Lets IDE navigation treat a recipe as one destination: listing yields a single path named after
 * the recipe's handle, and navigating opens the recipe inside the editor of its parent document.
 * All four members accept only Recipe components, so callers should check CanList or CanNavigate
 * before List or NavigateTo cast the component.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Commands;
using Cognex.Designer.Core.Commands.Binders;
using Cognex.Designer.Core.Commands.Binders.Menus;
using Cognex.Designer.Core.Commands.Binders.Toolbar;
using Cognex.Designer.Core.Commands.Binders.ContextMenu;
using Cognex.Designer.Core.Commands.Custom;
using Cognex.Designer.UI;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel.Composition;
using Cognex.Designer.Utils;
using Cognex.Designer.IDE;
using Cognex.Designer.Recipes;
using Cognex.Designer.IDE.Documents;
using System.Reactive.Linq;
using Cognex.Designer.IDE.Internal.Search;
using KT21QAGN7kxaJMumRc;


namespace Cognex.Designer.Recipes.IDE
{
	internal class RecipeNavigator : ApplicationComponent, INavigator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanList(IApplicationComponent o)
		{
			return (o is Recipe);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CanNavigate(IApplicationComponent o, string r)
		{
			// The route string r plays no part in the decision.
			return (o is Recipe);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NavigationPath[] List(IApplicationComponent o)
		{
			// The second argument is empty and no image is supplied.
			return new NavigationPath[]
			{
				new NavigationPath((string)((Handle)o.Handle).Name, string.Empty, (ImageSource)null)
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NavigateTo(IApplicationComponent o, string r, NavigationParameterDictionary z = null)
		{
			Recipe recipe = (Recipe)o;
			DocumentEditor documentEditor = (DocumentEditor)DocumentManager.GetEditor((IApplicationComponent)recipe.Parent, string.Empty);
			RecipeEditor recipeEditor = (documentEditor as RecipeEditor);
			// A parent whose editor is not a RecipeEditor is silently ignored.
			if (recipeEditor == null)
			{
				return;
			}
			if (z == null)
			{
				recipeEditor.OpenTo(recipe, string.Empty);
				return;
			}
			// A non-null dictionary without this key opens nothing, unlike the null case.
			if (z.ContainsKey((string)Fy3gKsY4NyBLf2nDUa.lEijKivCva(2180)))
			{
				// Convert.ToString turns a null value into an empty string.
				recipeEditor.OpenTo(recipe, Convert.ToString(z[(string)Fy3gKsY4NyBLf2nDUa.lEijKivCva(2180)]));
				return;
			}
		}
	}
}
