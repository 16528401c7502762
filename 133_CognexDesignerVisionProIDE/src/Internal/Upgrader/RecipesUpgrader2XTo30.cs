/*
 * Upgrades projects whose API version is at least 2.0.0 and below 3.0.0, and only after the
 * project has loaded. It rewrites unconnected tag references that begin with a recipe group's
 * name, then an underscore, into the dotted form "Recipe.Value". It does this in bindings,
 * scripts, block conditions and block pin tag operations, then resaves recipe configurations that
 * lack metadata. Every change or failure becomes a ProjectUpgradeAction. The helpers are lazy
 * iterators that edit the project while they are enumerated, so the ToArray call in
 * PostLoadUpgradeAsync is what actually runs them.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.PinOperations;
using Cognex.Designer.VisionPro.IDE.Properties;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
	using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
	using SyntaxSegmentType = Cognex.Designer.Scripting.Internal.SyntaxSegmentType;
	[Export(typeof(IProjectUpgrader))]
	public class RecipesUpgrader2XTo30 : IProjectUpgrader
	{
		private readonly IRegister register;

		/// <summary>
		/// Set by the constructor from the detected project version and exposed as
		/// RequiresPostLoadUpgrade.
		/// </summary>
		private readonly bool upgradeRequired;

		/// <summary>
		/// Always false, so PreLoadUpgradeAsync is not expected to be called.
		/// </summary>
		private readonly bool requiresPreLoadUpgrade;

		public bool RequiresPostLoadUpgrade => upgradeRequired;

		public bool RequiresPreLoadUpgrade => requiresPreLoadUpgrade;

		[ImportingConstructor]
		public RecipesUpgrader2XTo30(IRegister register, IProjectVersionDetectionService detectorService)
		{
			this.register = register;
			requiresPreLoadUpgrade = false;
			// The lower bound is inclusive and the upper bound exclusive: 2.0.0 and 2.5.1 qualify,
			// 3.0.0 does not.
			if (detectorService.ProjectApiVersion >= Version.Parse("2.0.0") && detectorService.ProjectApiVersion < Version.Parse("3.0.0"))
			{
				upgradeRequired = true;
			}
		}

		public Task<ProjectUpgradeResult> PostLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
		{
			// Everything runs on a task-pool thread, including every edit the iterators make,
			// because ToArray enumerates them inside this delegate.
			return System.Threading.Tasks.Task.Factory.StartNew((Func<ProjectUpgradeResult>)delegate
			{
				ProjectUpgradeResult obj = new ProjectUpgradeResult();
				RecipeGroup[] array = register.FindComponents<RecipeGroup>().ToArray();
				// With no recipe groups there is nothing to rename or resave, so the result is
				// null rather than an empty action list.
				if (!array.Any())
				{
					return null;
				}
				// Code expressions are renamed before configurations are resaved, because Concat
				// enumerates its first sequence to the end first.
				obj.Actions = UpgradeCodeExpressions(array).Concat(UpgradeRecipeConfigurations(array)).ToArray();
				return obj;
			});
		}

		public Task<ProjectUpgradeResult> PreLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
		{
			return System.Threading.Tasks.Task.Factory.StartNew((Func<ProjectUpgradeResult>)delegate
			{
				throw new NotSupportedException();
			});
		}

		private string Correct(string[] recipeNames, string tagName)
		{
			// The longest recipe name that prefixes the tag is used, so with recipes named "A" and
			// "AB" the tag "AB_X" resolves to "AB".
			string recipeName = recipeNames.Where(tagName.StartsWith).OrderByDescending((string r) => r.Length).First();
			// The caller only passes names that start with a recipe name, so First finds a match;
			// the extra one skips the underscore separator.
			string valueName = tagName.Substring(recipeName.Length + 1);
			// Each underscore is tried in turn as a dot until the register knows the name, and
			// only one underscore is replaced. Example: "Cam_Exposure" is not registered, so
			// "Cam.Exposure" is tried and kept if it exists; otherwise the name stays
			// "Cam_Exposure".
			if (valueName.Contains("_") && !register.Exists(valueName))
			{
				int index = valueName.IndexOf('_');
				while (index > 0)
				{
					// The candidate is always built from the unchanged valueName, so earlier
					// attempts do not build up.
					string candidate = valueName.Insert(index, ".").Remove(index + 1, 1);
					if (register.Exists(candidate))
					{
						valueName = candidate;
						break;
					}
					index = valueName.IndexOf('_', index + 1);
				}
			}
			return recipeName + "." + valueName;
		}

		private IEnumerable<ProjectUpgradeAction> UpgradeCodeExpressions(RecipeGroup[] recipes)
		{
			string[] recipeNames = recipes.Select((RecipeGroup r) => ((Cognex.Designer.Core.ObjectModel.ApplicationComponent)r).Handle.Name).ToArray();
			string[] reservedNames = new string[3]
			{
				"CurrentConfiguration",
				"ConfigurationNames",
				"Status"
			};
			// These are the recipe group's own members, such as "Main_Status" for a recipe named
			// "Main", and are left untouched.
			string[] excludeTagNames = recipeNames.SelectMany((string r) => reservedNames.Select((string rn) => r + "_" + rn)).ToArray();
			foreach (ProjectUpgradeAction item in UpgradeBindings(recipeNames, excludeTagNames))
			{
				yield return item;
			}
			foreach (ProjectUpgradeAction item in UpgradeScripts(recipeNames, excludeTagNames))
			{
				yield return item;
			}
			foreach (ProjectUpgradeAction item in UpgradeBlocks(recipeNames, excludeTagNames))
			{
				yield return item;
			}
		}

		private IEnumerable<ProjectUpgradeAction> UpgradeBindings(string[] recipeNames, string[] excludeTagNames)
		{
			// The register is queried by type and then filtered again, so only components that
			// really implement IBindableObject are cast.
			IEnumerable<Cognex.Designer.Core.Bindings.IBindableObject> enumerable = register.FindComponents(typeof(Cognex.Designer.Core.Bindings.IBindableObject))
				.Where((IApplicationComponent c) => c is Cognex.Designer.Core.Bindings.IBindableObject)
				.Cast<Cognex.Designer.Core.Bindings.IBindableObject>();
			foreach (Cognex.Designer.Core.Bindings.IBindableObject component in enumerable)
			{
				BindingDescriptor[] bindings = component.Bindings;
				foreach (BindingDescriptor bindingDescriptor in bindings)
				{
					// The message has no {0} placeholder, so string.Format in UpgradeExpression
					// leaves it as "Binding: <property>" without the component name.
					foreach (ProjectUpgradeAction item in UpgradeExpression((IApplicationComponent)component, bindingDescriptor.Expression, ExpressionType.CODE.ToString(), "Binding: " + bindingDescriptor.BoundPropertyName, recipeNames, excludeTagNames))
					{
						yield return item;
					}
				}
			}
		}

		private IEnumerable<ProjectUpgradeAction> UpgradeBlocks(string[] recipeNames, string[] excludeTagNames)
		{
			string category = "Blocks";
			IBlock[] blocks = register.FindComponents<IBlock>();
			foreach (IBlock block in blocks)
			{
				// Blocks without a condition have no expression to scan, but their pins are still
				// handled in the second pass.
				if (block.Condition == null)
				{
					continue;
				}
				foreach (ProjectUpgradeAction item in UpgradeExpression(block, block.Condition, category, "Condition: {0}", recipeNames, excludeTagNames))
				{
					yield return item;
				}
			}
			// The second pass renames tag operations on input and output pins in place, with one
			// action per renamed operation.
			foreach (IBlock block in blocks)
			{
				IEnumerable<TagOperation> operations = block.Inputs.Values.Concat(block.Outputs.Values)
					.Select((Pin p) => p.Operation)
					.OfType<TagOperation>()
					.Where((TagOperation t) => recipeNames.Any((string r) => t.TagName.StartsWith(r)) && !excludeTagNames.Contains(t.TagName));
				foreach (TagOperation operation in operations)
				{
					string text = operation.TagName;
					operation.TagName = Correct(recipeNames, operation.TagName);
					yield return new ProjectUpgradeAction
					{
						Result = ActionResult.Success,
						Category = category,
						Message = string.Format(Resources._0TagOperationUpdated, operation.AttachedPin.IsInput ? "Input" : "Output"),
						Details = string.Format(Resources._0ReplacedWith1, text, operation.TagName)
					};
				}
			}
		}

		private IEnumerable<ProjectUpgradeAction> UpgradeRecipeConfigurations(RecipeGroup[] recipes)
		{
			foreach (RecipeGroup recipeGroup in recipes)
			{
				foreach (RecipeConfigurationModel configuration in recipeGroup.ConfigurationCollection)
				{
					ProjectUpgradeAction action;
					try
					{
						// A configuration that already has metadata is taken to be in the new
						// format and produces no action.
						if (recipeGroup.ReadConfigMetaData(configuration.Name) != null)
						{
							continue;
						}
						Cognex.Designer.Recipes.Internal.Data.RecipeConfiguration content;
						// The values are read in the old form and written back through
						// CreateRecipeValue, which resaves the configuration in the new format.
						List<RecipeValueModel> list = configuration.FetchValues(out content);
						Func<RecipeValueModel, Cognex.Designer.Recipes.Internal.Data.RecipeValue> selector = (RecipeValueModel val) => val.CreateRecipeValue();
						configuration.SaveRecipeValues(list.Select(selector).ToArray());
						ProjectUpgradeAction projectUpgradeAction2 = new ProjectUpgradeAction();
						projectUpgradeAction2.Result = ActionResult.Success;
						projectUpgradeAction2.Category = Resources.RecipeConfigurations;
						projectUpgradeAction2.Message = Resources.ConfigurationResavedInNewFormat;
						projectUpgradeAction2.Details = configuration.Name;
						action = projectUpgradeAction2;
					}
					catch (Exception ex2)
					{
						ProjectUpgradeAction projectUpgradeAction3 = new ProjectUpgradeAction();
						projectUpgradeAction3.Result = ActionResult.Failed;
						projectUpgradeAction3.Category = Resources.RecipeConfigurations;
						projectUpgradeAction3.Message = Resources.AnErrorOccurredWhileTryingToSaveTheConfigurationIn;
						projectUpgradeAction3.Details = string.Format(Resources.ConfigurationName01Exception234, configuration.Name, Environment.NewLine, ex2.Message, Environment.NewLine, ex2.StackTrace);
						action = projectUpgradeAction3;
					}
					yield return action;
				}
			}
		}

		private IEnumerable<ProjectUpgradeAction> UpgradeExpression(IApplicationComponent component, ExpressionData expression, string category, string messageFormat, string[] recipeNames, string[] excludeTagNames)
		{
			// Only tag proxies that are not connected are renamed, since the old names no longer
			// resolve; each one is replaced directly in the expression tree.
			foreach (ITagProxy item in from t in expression.ExpressionTree.GetTagReferences()
			where !t.IsConnected && recipeNames.Any((string r) => t.SourceHandle.Name.StartsWith(r)) && !excludeTagNames.Contains(t.SourceHandle.Name)
			select t)
			{
				string text = item.SourceHandle.Name;
				string text2 = Correct(recipeNames, text);
				expression.ExpressionTree.ReplaceTag(text, text2);
				yield return new ProjectUpgradeAction
				{
					Result = ActionResult.Success,
					Category = category,
					Message = string.Format(messageFormat, component.Handle.Name),
					Details = string.Format(Resources._0ReplacedWith1, text, text2)
				};
			}
		}

		private IEnumerable<ProjectUpgradeAction> UpgradeScripts(string[] recipeNames, string[] excludeTagNames)
		{
			string category = ExpressionType.CODE.ToString();
			IScriptableObject[] scriptables = register.FindComponents<IScriptableObject>();
			// Scriptables with no script points and points with no definition are skipped
			// silently.
			foreach (IScriptableObject script in scriptables.Where((IScriptableObject so) => so.ScriptPoints != null))
			{
				foreach (ScriptablePoint point in script.ScriptPoints)
				{
					IScriptDefinition definition = script.GetDefinition(point.Id);
					if (definition == null)
					{
						continue;
					}
					// Only unconnected references of the Custom segment type that start with a
					// recipe name are picked up; the rename itself uses their OriginalName.
					ScriptObjectReference[] references = (from sor in definition.ReferencedComponents
					where !sor.Handle.IsConnected && sor.Type == SyntaxSegmentType.Custom && recipeNames.Any((string r) => sor.Handle.Name.StartsWith(r)) && !excludeTagNames.Contains(sor.Handle.Name)
					select sor).ToArray();
					if (!references.Any())
					{
						continue;
					}
					string[] oldNames = references.Select((ScriptObjectReference sor) => sor.OriginalName).Distinct().ToArray();
					string[] newNames = oldNames.Select((string o) => Correct(recipeNames, o)).ToArray();
					// All distinct old names are replaced in one call, paired by position with
					// newNames.
					definition.ReplaceReferences(oldNames, newNames);
					ProjectUpgradeAction projectUpgradeAction = new ProjectUpgradeAction();
					projectUpgradeAction.Category = category;
					ScriptCompileError[] errors = new ScriptCompileError[0];
					IScriptObject script2 = definition.Compile(ref errors);
					string prefix = ((IApplicationComponent)script).Handle.Name;
					// The label gets the point id unless the point is the default one: "Main" with
					// point "OnLoad" gives "Main_OnLoad".
					if (point.Id != "Default")
					{
						prefix = prefix + "_" + point.Id;
					}
					// If compiling fails, the definition is already edited but is not attached,
					// and the result is a warning listing each error's line and column.
					if (errors.Any())
					{
						projectUpgradeAction.Result = ActionResult.Warning;
						projectUpgradeAction.Message = string.Format(Resources.TagsUpdatedOn0ButUnableToCompileIt, prefix);
						projectUpgradeAction.Details = string.Join(Environment.NewLine, errors.Select((ScriptCompileError e) => string.Format("Error ({0},{1}): {2}", e.LineNumber, e.ColumnNumber, e.ErrorText)));
					}
					else
					{
						script.AttachScript(point.Id, script2, definition);
						projectUpgradeAction.Result = ActionResult.Success;
						projectUpgradeAction.Message = string.Format(Resources.TagsUpdatedOn0, prefix);
					}
					yield return projectUpgradeAction;
				}
			}
		}
	}
}
