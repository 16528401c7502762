/*
 * Turns a FileRecipeGroup into a row of web HMI elements laid out left to right from the given
 * position: an optional caption label, a selection box bound to the group's Recipe value, and a
 * Load button. Each element comes from the injected element creator and is given a unique name on
 * the page and loaded before it is collected. X advances by each created element's width. The
 * button calls this group's LoadRecipe function with the selection box's value.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Windows;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.Designer.Recipes.Internal; 
using Cognex.Designer.Core.ObjectModel; 
using Cognex.Designer.Core.Functions; 
using Cognex.Designer.Core.Functions.Internal; 
using Cognex.Designer.Core.Expressions; 
using Cognex.Designer.WebHMI; 
using Cognex.Designer.WebHMI.Controls; 
using Cognex.Designer.WebHMI.IDE.HMIConverters;

namespace Cognex.Designer.InSight.Multicam.IDE.HMIConverters
{
    using Resources = Cognex.Designer.InSight.Multicam.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

	[Export(typeof(IWebElementsConverter))]
	public class RecipeGroupConverter : IWebElementsConverter
	{
		private IWebElementCreator elementCreator;
		private IFunctionManager functionManager;

		[ImportingConstructor]
		public RecipeGroupConverter(IWebElementCreator creator, IFunctionManager functionManager)
		{
			this.elementCreator = creator;
			this.functionManager = functionManager;
		}

		public int Order => 100;
		public bool CanConvert(object obj)
		{
			return obj is FileRecipeGroup;
		}
			   
		public WebElement[] Convert(object obj, WebPage page, Point position, bool addCaption)
		{
			FileRecipeGroup fileRecipeGroup = obj as FileRecipeGroup;
			// Any other object yields an empty array, not null.
			if(fileRecipeGroup == null)
				return new WebElement[0];

			List<WebElement> elements = new List<WebElement>();

			if (addCaption)
			{
				CjsLabelProxy labelElement = elementCreator.CreateElement<CjsLabelProxy>(page, position);
				if (labelElement != null)
				{
					labelElement.Text = fileRecipeGroup.Handle.ShortName;
					elementCreator.SetUniqueElementName(page, labelElement, "Label" + fileRecipeGroup.Handle.Name);
					elementCreator.LoadControl(page, labelElement);
					elements.Add(labelElement);
					// Point is a struct passed by value, so shifting X here places later elements
					// beside the label without moving the caller's position.
					position.X += labelElement.Width;
				}
			}

			CjsSelectionBoxProxy recipeElement =
					elementCreator.CreateElement<CjsSelectionBoxProxy>(page, position);
			if (recipeElement != null)
			{
				// For a group whose handle Name is "Group1", the expression becomes
				// "$Group1.Recipe".
				recipeElement.AddBinding("Value", new ExpressionData { Expression = string.Format("${0}.{1}", fileRecipeGroup.Handle.Name, "Recipe") });
				elementCreator.SetUniqueElementName(page, recipeElement, fileRecipeGroup.Handle.Name);
				elementCreator.LoadControl(page, recipeElement);
				elements.Add(recipeElement);
				position.X = position.X + recipeElement.Width;
			}

			CjsButtonProxy loadRecipeElement =
				elementCreator.CreateElement<CjsButtonProxy>(page, position);
			// If the button cannot be created, the label and picker made so far are still
			// returned.
			if (loadRecipeElement == null)
				return elements.ToArray();

			loadRecipeElement.Text = Resources.Load;
			// The parent check keeps only this group's functions, and the last dotted segment must
			// be LoadRecipe, e.g. "Group1.LoadRecipe" splits to "LoadRecipe". With no match, the
			// button is still added but has no click command.
			FunctionDescriptor loadFunction = functionManager.Functions.FirstOrDefault(f => f.Handle.Parent == fileRecipeGroup.Handle && f.Name.Split('.').LastOrDefault() == "LoadRecipe");
			if(loadFunction != null)
			{
				loadRecipeElement.ClickCommand = new DynamicCommand
				{
					Target = loadFunction.Name,
					ParameterValues = new SortedDictionary<string, object>()
				};
				// The button passes the picker's current value as the parameter, when the
				// picker was created.
				if (recipeElement != null)
					loadRecipeElement.AddBinding("ClickCommand.Parameter", new ExpressionData { Expression = string.Format("${0}.{1}", recipeElement.Handle.Name, "Value") });
			}
			// For "Group1" the requested base name is "LoadGroup1".
			elementCreator.SetUniqueElementName(page, loadRecipeElement, string.Format("Load{0}", fileRecipeGroup.Handle.Name));
			elementCreator.LoadControl(page, loadRecipeElement);
			elements.Add(loadRecipeElement);
			return elements.ToArray();
		}
	}
}
