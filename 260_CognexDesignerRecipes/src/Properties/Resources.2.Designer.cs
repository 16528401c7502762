namespace Cognex.Designer.Recipes.Properties
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Cognex.Designer.Recipes.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        public static string _0CannotBeUsedForARecipeConfigurationName
        {
            get
            {
                return ResourceManager.GetString("_0CannotBeUsedForARecipeConfigurationName", resourceCulture);
            }
        }

        public static string AddressDoesNotExist
        {
            get
            {
                return ResourceManager.GetString("AddressDoesNotExist", resourceCulture);
            }
        }

        public static string EnterAName
        {
            get
            {
                return ResourceManager.GetString("EnterAName", resourceCulture);
            }
        }

        public static string MissingModel
        {
            get
            {
                return ResourceManager.GetString("MissingModel", resourceCulture);
            }
        }

        public static string NameAlreadyInUse
        {
            get
            {
                return ResourceManager.GetString("NameAlreadyInUse", resourceCulture);
            }
        }

        public static string NameIsTooLongMustBeLessThanOrEqualTo40Characters
        {
            get
            {
                return ResourceManager.GetString("NameIsTooLongMustBeLessThanOrEqualTo40Characters", resourceCulture);
            }
        }

        public static string None
        {
            get
            {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        public static string RecipeServiceHasNotBeenInitialized
        {
            get
            {
                return ResourceManager.GetString("RecipeServiceHasNotBeenInitialized", resourceCulture);
            }
        }

        public static string RECIPE_SERVICE_NAME
        {
            get
            {
                return ResourceManager.GetString("RECIPE_SERVICE_NAME", resourceCulture);
            }
        }

        public static string RestoreLast
        {
            get
            {
                return ResourceManager.GetString("RestoreLast", resourceCulture);
            }
        }

        public static string SpecifiedPathPointsToAnObjectNotSupportedBy
        {
            get
            {
                return ResourceManager.GetString("SpecifiedPathPointsToAnObjectNotSupportedBy", resourceCulture);
            }
        }

        public static string TagCannotBeAnExpressionOrRedirectedToAnotherTag
        {
            get
            {
                return ResourceManager.GetString("TagCannotBeAnExpressionOrRedirectedToAnotherTag", resourceCulture);
            }
        }

        public static string TagCannotBeReadOnly
        {
            get
            {
                return ResourceManager.GetString("TagCannotBeReadOnly", resourceCulture);
            }
        }

        public static string TagIsNotAllowedToBePartOfARecipe
        {
            get
            {
                return ResourceManager.GetString("TagIsNotAllowedToBePartOfARecipe", resourceCulture);
            }
        }

        public static string TheTagsDatatypeIsNotSupportedInRecipes
        {
            get
            {
                return ResourceManager.GetString("TheTagsDatatypeIsNotSupportedInRecipes", resourceCulture);
            }
        }
    }
}
