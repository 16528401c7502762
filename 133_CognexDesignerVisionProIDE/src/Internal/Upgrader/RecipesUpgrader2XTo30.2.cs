using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Recipes.Internal;
using Cognex.Designer.Recipes.Internal.Data;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.PinOperations;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.VisionPro.IDE.Properties;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;
namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// MEF exports this as one of the IProjectUpgrader implementations. Whether it runs is decided
    /// by RequiresPostLoadUpgrade, which the constructor fixes once.
    /// </summary>
    [Export(typeof(IProjectUpgrader))]
    public class RecipesUpgrader2XTo30 : IProjectUpgrader
    {
        readonly IRegister _register;
        readonly bool _requiresPostLoadUpgrade;
        /// <summary>
        /// This is always false, so PreLoadUpgradeAsync should never be reached. If it is,
        /// RunPreLoadUpgrade throws NotSupportedException.
        /// </summary>
        readonly bool _requiresPreLoadUpgrade = false;
        [ImportingConstructor]
        public RecipesUpgrader2XTo30(IRegister register, IProjectVersionDetectionService detectorService)
        {
            // This class is fragile, so only allow it to run for projects we know we want to upgrade
            var supportedApiVersionMin = Version.Parse("4.2.0");
            var supportedApiVersionMax = Version.Parse("4.3.0");
            this._register = register;
            // The range includes 4.2.0 and excludes 4.3.0, so a 4.2.x project qualifies and a
            // 4.3.0 project does not.
            this._requiresPostLoadUpgrade = (detectorService.ProjectApiVersion >= supportedApiVersionMin) && (detectorService.ProjectApiVersion < supportedApiVersionMax);
        }
        public bool RequiresPostLoadUpgrade => _requiresPostLoadUpgrade;
        public bool RequiresPreLoadUpgrade => _requiresPreLoadUpgrade;
        /// <summary>
        /// The progress argument is ignored. The upgrade runs on a thread-pool task, and the
        /// register is read and changed from that thread.
        /// </summary>
        public Task<ProjectUpgradeResult> PostLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress) => Task.Factory.StartNew(RunPostLoadUpgrade);
        public Task<ProjectUpgradeResult> PreLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress) => Task.Factory.StartNew(RunPreLoadUpgrade);
        /// <summary>
        /// Convert the contents of recipes into Tags (as tags are more general data containers than recipes)
        /// </summary>
        /// <returns></returns>
        private ProjectUpgradeResult RunPostLoadUpgrade()
        {
            var returnResult = new ProjectUpgradeResult();
            // Get a list of all the recipes in the project
            var allRecipes = _register.FindComponents<RecipeGroup>().ToArray();
            // With no recipe groups, the result is null rather than an empty ProjectUpgradeResult,
            // so callers must handle null.
            if (allRecipes.Any() == false)
                return null;
            // Both sequences are lazy iterators, so no tag or configuration is changed until
            // ToArray enumerates them. Concat enumerates the tag fixes fully before the
            // configuration conversion starts.
            var tagEntries = UpdateTagsWithRecipeValues(allRecipes);
            var updateEntries = ConvertRecipeConfigurations(allRecipes);
            returnResult.Actions = tagEntries.Concat(updateEntries).ToArray();
            return returnResult;
        }
        private ProjectUpgradeResult RunPreLoadUpgrade()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// PAT-11278 Upgrade path for when recipes are modified at runtime. Updates the source attribute of tags to use Tags rather than Recipes
        /// (the Tag is linked to the Recipe by namespace).
        /// </summary>
        /// <param name="recipes"></param>
        /// <returns></returns>
        private IEnumerable<ProjectUpgradeAction> UpdateTagsWithRecipeValues(RecipeGroup[] recipes)
        {
            // Extract a list of the recipe names from the Recipe Group
            var recipeNames = recipes.Select(r => r.Handle.Name).ToArray();
            // These names combine with each recipe name into fully qualified names. For recipe "R"
            // the results are "R.ValueGroup1", "R.ValueGroup2" and "R.ValueGroup3". Those names
            // are passed on as exclusions, so references that are already qualified are left
            // alone.
            var recipeValueGroups = new[] { "ValueGroup1", "ValueGroup2", "ValueGroup3" };
            var fqnNames = recipeNames.SelectMany(r => recipeValueGroups.Select(rn => r + Type.Delimiter + rn)).ToArray();
            // The order is bindings, then scripts, then block conditions and tag operations. Each
            // report entry is produced as its change is made.
            foreach (var update in FixBlockInputTags(recipeNames, fqnNames))
                yield return update;
            foreach (var update in FixScriptObjectTags(recipeNames, fqnNames))
                yield return update;
            foreach (var update in FixExpressionTags(recipeNames, fqnNames))
                yield return update;
        }

        /// <summary>
        /// Given a tag prefixed by a recipe name, returns the tag qualified by that recipe name.
        /// Underscores in the tag are replaced by delimiters where that yields an existing tag.
        /// </summary>
        /// <param name="recipeNames"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        private string FindReplaceTag(string[] recipeNames, string tag)
        {
            // The recipe name will be a prefix of all of the recipe defined tag names
            var findTag = recipeNames.Where(tag.StartsWith).OrderByDescending(n => n.Length).First();
            // Chop off the prefix to later see if the right side matches a recipe value
            var tagValue = tag.Substring(findTag.Length + 1);
            // Rewriting is only attempted for values containing "Default." that do not already
            // name an existing tag. Otherwise the value is kept unchanged after the recipe prefix.
            if (tagValue.Contains("Default.") && !_register.Exists(tagValue))
            {
                var lastDelimiter = tagValue.IndexOf('_');
                // Only one underscore is replaced: the first one, from the left, whose replacement
                // names an existing tag. An underscore at index 0 stops the search. If no
                // candidate exists, the value is kept as it was.
                while (lastDelimiter > 0)
                {
                    // Try to create the tag name and check for existence
                    var expandedTag = tagValue.Insert(lastDelimiter, Type.Delimiter.ToString()).Remove(lastDelimiter + 1, 1);
                    if (_register.Exists(expandedTag))
                    {
                        tagValue = expandedTag;
                        break;
                    }
                    lastDelimiter = tagValue.IndexOf('_', lastDelimiter + 1);
                }
            }
            // For example, recipe "R" with tag value "Default.A.B" gives "R.Default.A.B".
            return findTag + Type.Delimiter + tagValue;
        }

        /// <summary>
        /// Find all the binding expressions with a binding source of Tag (i.e. not C# expressions) and translate the tag name
        /// if there is a related recipe ( {Tag123} --> {Recipe2::Int32.Values.Tag123} )
        /// </summary>
        /// <returns>Upgrade Actions</returns>
        IEnumerable<ProjectUpgradeAction> FixBlockInputTags(string[] recipeNames, string[] excludeTagNames)
        {
            // FindComponents is given the interface type, and the result is filtered and cast
            // again so that only IBindableObject instances are processed.
            var bindableObjects = _register.FindComponents(typeof(IBindableObject)).Where((IApplicationComponent c) => c is IBindableObject).Cast<IBindableObject>();
            foreach (var component in bindableObjects)
            {
                foreach (var binding in component.Bindings)
                {
                    // Every binding is reported under the TagOperations category. The message
                    // template puts the component name in front of the bound property name.
                    foreach (var upgradeAction in UpdateExpressionTags((IApplicationComponent)component, binding.Expression, Resources.TagOperations, "{0} " + binding.BoundPropertyName, recipeNames, excludeTagNames))
                        yield return upgradeAction;
                }
            }
        }
        /// <summary>
        /// Patches all block conditions and Tag operations with the fully qualified recipe name
        /// </summary>
        /// <param name="recipeNames"></param>
        /// <returns></returns>
        private IEnumerable<ProjectUpgradeAction> FixExpressionTags(string[] recipeNames, string[] excludeTagNames)
        {
            // This sequence is enumerated twice, once for conditions and once for pin operations,
            // so FindComponents may be evaluated twice.
            var updateInputBlocks = _register.FindComponents<IBlock>();
            foreach (var block in updateInputBlocks)
            {
                if (block.Condition == null)
                    continue;
                foreach(var upgradeAction in UpdateExpressionTags(block, block.Condition, Resources.TagOperations, Resources.TagOperation, recipeNames, excludeTagNames))
                    yield return upgradeAction;
            }
            foreach (var block in updateInputBlocks)
            {
                var definedTagOperations =
                    block.Inputs
                        .Values
                        .Concat(
                            block.Outputs
                                .Values)
                        .Select(p => p.Operation)
                        .OfType<TagOperation>()
                        .Where(t => recipeNames.Any(rn => t.TagName.StartsWith(rn)) && !excludeTagNames.Contains(t.TagName));
                foreach (var tagOperation in definedTagOperations)
                {
                    var tagName = tagOperation.TagName;
                    // The tag operation is changed in place. The old name is kept beforehand so
                    // the report can show both names.
                    tagOperation.TagName = FindReplaceTag(recipeNames, tagOperation.TagName);
                    var returnResult = new ProjectUpgradeAction();
                    returnResult.Result = ActionResult.Success;
                    returnResult.Category = Resources.TagOperations;
                    returnResult.Message = string.Format(Resources._0TagOperationUpdated, tagOperation.AttachedPin.IsInput ? "Input" : "Output");
                    returnResult.Details = string.Format(Resources._0ReplacedWith1, tagName, tagOperation.TagName);
                    yield return returnResult;
                }
            }
        }

        /// <summary>
        /// Given an expression and list of tags to exclude and recipes to look for, update all tags that appear to be tied to recipes.
        /// </summary>
        /// <param name="component"> Component being updated, used for a reporting message</param>
        /// <param name="expression">Expression that contains tags</param>
        /// <param name="category">Category Name for report entry</param>
        /// <param name="messageTemplate">Message for report entry</param>
        /// <param name="recipeNames">Names of recipes that might prefix a tag</param>
        /// <param name="excludeTagNames">Tags that should not be udpated</param>
        /// <returns></returns>
        private IEnumerable<ProjectUpgradeAction> UpdateExpressionTags(IApplicationComponent component, ExpressionData expression, string category, string messageTemplate, string[] recipeNames, string[] excludeTagNames)
        {
            // Identify all the tags that are used in tag operations in the condition
            var definedTagOperations =
                expression.ExpressionTree
                    .GetTagReferences()
                    .Where((t) =>
                    {
                        // Only unconnected references are considered, meaning references that did
                        // not resolve to an existing tag. References that already resolve are
                        // never rewritten.
                        return !t.IsConnected && recipeNames.Any((rn) => t.SourceHandle.Name.StartsWith(rn)) && !excludeTagNames.Contains(t.SourceHandle.Name);
                    });

            foreach (var tag in definedTagOperations)
            {
                var tagName = tag.SourceHandle.Name;
                // Attempt to find and replace the prefix with the fully qualified recipe name
                var updatedTagName = FindReplaceTag(recipeNames, tagName);
                // Replace the tag with the legacy style tag
                expression.ExpressionTree.ReplaceTag(tagName, updatedTagName);
                // Create a report for the tag update
                var returnResult = new ProjectUpgradeAction();
                returnResult.Result = ActionResult.Success;
                returnResult.Category = category;
                returnResult.Message = string.Format(messageTemplate, component.Handle.Name);
                returnResult.Details = string.Format(Resources._0ReplacedWith1, tagName, updatedTagName);
                yield return returnResult;
            }
        }
        /// <summary>
        /// For every script object, replace the recipe tag references that would not get resolved.
        /// </summary>
        /// <param name="recipeNames"></param>
        /// <param name="excludeTagNames"></param>
        IEnumerable<ProjectUpgradeAction> FixScriptObjectTags(string[] recipeNames, string[] excludeTagNames)
        {
            // Objects whose ScriptPoints is null are skipped. ToArray takes a snapshot before any
            // script is reattached.
            var scriptObjects = _register.FindComponents<IScriptableObject>().Where(so => so.ScriptPoints != null).ToArray();
            foreach (var scriptObject in scriptObjects)
            {
                var scriptEvents = scriptObject.ScriptPoints;
                foreach (var scriptEvent in scriptEvents)
                {
                    // A script point without a definition has no source to patch and is skipped.
                    var definition = scriptObject.GetDefinition(scriptEvent.Id);
                    if (definition == null)
                        continue;
                    // Grab the references to all the components that scripts can reference
                    var refComps = definition.ReferencedComponents;
                    ScriptObjectReference[] names =
                        (from sor in refComps
                         where sor.Handle.IsConnected == false && sor.Type == SyntaxSegmentType.TagName
                             && recipeNames.Any(rn => sor.Handle.Name.StartsWith(rn)) && !excludeTagNames.Contains(sor.Handle.Name)
                         select sor).ToArray();
                    // Does the list of known components contain any of the recipe names
                    if (names.Any() == false)
                        continue;
                    // Distinct means each original name is mapped once, even if the script refers
                    // to it several times. The two arrays passed to ReplaceReferences line up by
                    // index.
                    var updateTag = names.Select(o => o.OriginalName).Distinct().ToArray();
                    definition.ReplaceReferences(
                        updateTag,
                        updateTag.Select(
                            (ot) =>
                            {
                                return FindReplaceTag(recipeNames, ot);
                            })
                        .ToArray());
                    var returnEntry = new ProjectUpgradeAction();
                    returnEntry.Category = "Script Objects";
                    ScriptCompileError[] compileErrors = new ScriptCompileError[0];
                    // The patched definition is compiled to check it. Only a successful build is
                    // attached. When the build fails, the edited definition is still not attached,
                    // and the errors are reported as a warning.
                    IScriptObject compiledOutput = definition.Compile(ref compileErrors);
                    var scriptName = ((IApplicationComponent)scriptObject).Handle.Name;
                    // The "Default" script point is reported under the object name alone. Any
                    // other point is reported as the object name plus a delimiter plus the point
                    // id.
                    if (scriptEvent.Id != "Default")
                        scriptName = scriptName + Type.Delimiter + scriptEvent.Id;
                    if (compileErrors.Any())
                    {
                        returnEntry.Result = ActionResult.Warning;
                        returnEntry.Message = String.Format(Resources.TagsUpdatedOn0ButUnableToCompileIt, scriptName);
                        returnEntry.Details = String.Join(Environment.NewLine, compileErrors.Select((e) => string.Format("Line: {0} Column: {1} Error: {2}", e.LineNumber, e.ColumnNumber, e.ErrorText)));
                    }
                    else
                    {
                        scriptObject.AttachScript(scriptEvent.Id, compiledOutput, definition);
                        returnEntry.Result = ActionResult.Success;
                        returnEntry.Message = string.Format(Resources.TagsUpdatedOn0, scriptName);
                    }
                    yield return returnEntry;
                }
            }
        }
        /// <summary>
        /// Handle converting all the recipes with persisted data. Above this converts recipes that are transient (need saving to a saved tag collection before the recipes are recreated).
        /// ported from RecipeDataUpdateController.ConvertToRecipeConfiguration()
        /// </summary>
        /// <param name="recipes"></param>
        private IEnumerable<ProjectUpgradeAction> ConvertRecipeConfigurations(RecipeGroup[] recipes)
        {
            foreach (RecipeGroup @group in recipes)
            {
                foreach (RecipeConfigurationModel m in group.ConfigurationCollection)
                {
                    ProjectUpgradeAction returnEntry;
                    // Each configuration is handled on its own. A failure becomes a Failed entry
                    // carrying the message and the stack trace, and the remaining configurations
                    // are still converted.
                    try
                    {
                        // A configuration that already has metadata is treated as being in the new
                        // format and is skipped without a report entry.
                        if (group.ReadConfigMetaData(m.Name) != null)
                            continue;
                        RecipeConfiguration configItem;
                        // The values are read through the old path and then written back with
                        // SaveRecipeValues, which stores them in the new format.
                        List<RecipeValueModel> savedValues = m.FetchValues(out configItem);
                        m.SaveRecipeValues(savedValues.Select((vm) => 
                        {
                            return vm.CreateRecipeValue();
                        }).ToArray());
                        returnEntry = new ProjectUpgradeAction();
                        returnEntry.Result = ActionResult.Success;
                        returnEntry.Category = Resources.RecipeConfigurations;
                        returnEntry.Message = Resources.ConfigurationResavedInNewFormat;
                        returnEntry.Details = m.Name;
                    }
                    catch( Exception ex)
                    {
                        returnEntry = new ProjectUpgradeAction();
                        returnEntry.Result = ActionResult.Failed;
                        returnEntry.Category = Resources.RecipeConfigurations;
                        returnEntry.Message = Resources.AnErrorOccurredWhileTryingToSaveTheConfigurationIn;
                        returnEntry.Details = string.Format(Resources.ConfigurationName01Exception234, m.Name, Environment.NewLine, ex.Message, Environment.NewLine, ex.StackTrace);
                    }
                    // The yield sits outside the try because C# does not allow yield return inside
                    // a try block that has a catch clause.
                    yield return returnEntry;
                }
            }
        }
    }
}
