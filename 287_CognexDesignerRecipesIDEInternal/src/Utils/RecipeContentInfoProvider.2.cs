using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls.ViewModel;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.Internal;
using System;
using System.Windows.Media;
using DesignerUIUtils = Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Recipes.IDE.Internal.Utils
{
    /// <summary>
    /// A component info provider implementation to be used with recipe contents.
    /// </summary>
    internal class RecipeContentInfoProvider : ComponentNodeInfoProvider<IRecipeContent>
    {
        /// <summary>
        /// The icon is loaded once per type and shared by every instance, so all recipe content
        /// nodes show the same image.
        /// </summary>
        private static readonly ImageSource _bulletIcon = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Recipes.IDE;component/Resources/Globe16Colored.png"));

        /// <summary>
        /// Creates a new RecipeContentInfoProvider instance.
        /// </summary>
        /// <param name="recipeContent">The recipe content.</param>
        /// <param name="name">The display name. For an <see cref="ApplicationComponent"/> the name can be <c>null</c> 
        /// when the name obtained from <see cref="ApplicationComponent.Handle"/> should be used.</param>
        public RecipeContentInfoProvider(IRecipeContent recipeContent, string name = null)
            : base(recipeContent, name, true)
        {
            // The icon and type are assigned after the base constructor has run, so they override
            // whatever the base set for the component.
            Icon = _bulletIcon;
            Type = recipeContent.DataType;
        }
    }
}
