/*
 * Pairs a recipe ingredient with a value owned by a RecipeConfigurationModel and turns the pair
 * into a RecipeValue for storage. The static helpers decide whether a component may become an
 * ingredient: ValidateIngredientAddress resolves an address through Host.Register and passes the
 * component on to CanComponentBeIngredient, which applies the tag rules and reports the first
 * failure through errorDescription.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.Recipes.Properties;
using Cognex.ServiceLocator;
using System;
using System.Linq;
using TagImpl = Cognex.Designer.Implementation.Tags.MemoryTag;


namespace Cognex.Designer.Recipes.Internal
{
    using Resources = Cognex.Designer.Recipes.Properties.Resources;
    public class RecipeValueModel
    {
        private readonly RecipeIngredient _ingredient;
        private readonly RecipeConfigurationModel _parent;
        private bool _isNotFromDataService;
        private object _value;
        /// <summary>
        /// Parent and ingredient must be non-null, but value may be null, as it is when omitted.
        /// </summary>
        public RecipeValueModel(RecipeConfigurationModel parent, RecipeIngredient ingredient, object value = null)
        {
            _parent = parent ?? throw new ArgumentNullException("parent");
            _ingredient = ingredient ?? throw new ArgumentNullException("ingredient");
            Value = value;
        }

        public RecipeIngredient Ingredient { get { return _ingredient; } }

        public bool IsNotFromDataService { get { return _isNotFromDataService; } set { _isNotFromDataService = value; } }

        public object Value { get { return _value; } set { _value = value; } }

        /// <summary>
        /// Returns true without touching errorDescription, which is written only on failure. A
        /// component that is IRecipeContent but not ITag skips every tag check and passes.
        /// </summary>
        public static bool CanComponentBeIngredient(IApplicationComponent component, ref string errorDescription)
        {
            var atag = component as ITag;
            var content = component as IRecipeContent;

            if (atag == null && content == null)
            {
                errorDescription = Resources.SpecifiedPathPointsToAnObjectNotSupportedBy;
                return false;
            }

            if (atag != null)
            {
                if (atag.IsReadOnly)
                {
                    errorDescription = Resources.TagCannotBeReadOnly;
                    return false;
                }
                if (!SupportedTypes(atag.DataType))
                {
                    errorDescription = Resources.TheTagsDatatypeIsNotSupportedInRecipes;
                    return false;
                }
                // The checks run in a fixed order and stop at the first failure, so a read-only
                // tag of an unsupported type reports only the read-only message.
                var s = Host.Register.FindComponents<RecipeService>().FirstOrDefault();
                if (s == null)
                {
                    errorDescription = Resources.RecipeServiceHasNotBeenInitialized;
                    return false;
                }
                if (!Host.Register.IsAccessible(component.Handle.Zone, s.Handle.Zone))
                {
                    errorDescription = Resources.TagIsNotAllowedToBePartOfARecipe;
                    return false;
                }
            }

            // A memory tag with a Source passes only if it is a persistent TagImpl instance, so a
            // non-persistent one is rejected.
            var tmp = atag as IMemoryTag;
            if (tmp != null && tmp.Source != null)
            {
                var tmp2 = tmp as TagImpl;
                if (tmp2 == null || !tmp2.IsPersistent)
                {
                    errorDescription = Resources.TagCannotBeAnExpressionOrRedirectedToAnotherTag;
                    return false;
                }
            }
            return true;
        }

        public static bool ValidateIngredientAddress(string address, ref string errorDescription)
        {
            // A null address never reaches the register lookup and gets the same message as an
            // unregistered one.
            if (address != null && Host.Register.Exists(address))
            {
                var obj = (IApplicationComponent)Host.Register.GetComponent(address);
                return CanComponentBeIngredient(obj, ref errorDescription);
            }
            errorDescription = Resources.AddressDoesNotExist;
            return false;
        }

        /// <summary>
        /// The address, id and type id come from the ingredient and the value is whatever Value
        /// holds now, so later changes to Value do not reach a RecipeValue already created.
        /// </summary>
        public RecipeValue CreateRecipeValue()
        {
            var rv = new RecipeValue
            {
                Address = Ingredient.Address,
                IngredientId = Ingredient.Id,
                TypeId = Ingredient.TypeId,
                Value = Value
            };
            return rv;
        }

        /// <summary>
        /// Type limits apply only when the multiple-runtime feature is on, and then any enum also
        /// passes; otherwise every type is accepted.
        /// </summary>
        private static bool SupportedTypes(Type a)
        {
            if (Locator.Current.GetInstance<ISystemInformation>(null).IsFeatureSupported("HasMultipleRuntimeCapability"))
            {
                return new[] { typeof(bool), typeof(int), typeof(double), typeof(string), typeof(System.Data.DataSet) }.Any(t => t == a || a.IsEnum);
            }
            return true;
        }
    }
}
