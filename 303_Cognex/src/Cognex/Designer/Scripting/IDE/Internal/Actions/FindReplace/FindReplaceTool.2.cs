/*
 * Finds the tag, function and text references in the bindings and scripts of application
 * components, checks whether renaming them is valid, and applies the rename. FindTags walks a
 * component and its children, turning binding expressions and script definitions into
 * LocatedReference records. IsReplaceValid and Replace both keep only records whose reference
 * contains oldText, ignoring case, and whose type passes the replaceMode mask, and they wrap each
 * one in a ReferenceReplacer. Replace rewrites binding expressions one at a time. It then groups
 * script references by definition, so each script gets one ReplaceReferences call before it is
 * recompiled and reattached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting.Internal;
using ReferenceReplacement;

namespace Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace
{
    public abstract class FindReplaceTool
    {
        #region API

        /// <summary>
        /// Collects references for every role the component plays: first its own bindings, then its
        /// own scripts, then, if it is a container, each child recursively. The result is therefore
        /// ordered depth-first.
        /// </summary>
        public static LocatedReference[] FindTags(IApplicationComponent component)
        {
            var result = new List<LocatedReference>();

            if (component is IBindableObject)
            {
                result.AddRange(FindTags((IBindableObject)component));
            }

            if (component is IScriptableObject)
            {
                result.AddRange(FindTags((IScriptableObject)component));
            }

            if (component is IProjectComponentContainer)
            {
                var container = component as IProjectComponentContainer;

                if (container != null)
                {
                    foreach (var child in container.ChildComponents.OfType<IApplicationComponent>())
                    {
                        result.AddRange(FindTags(child));
                    }
                }
            }

            return result.ToArray();
        }

        public static LocatedReference[] FindTags(IBindableObject bindableObject)
        {
            var result = new List<LocatedReference>();

            var bindings = bindableObject.Bindings;

            for (var i = 0; i < bindings.Length; i++)
            {
                var descriptor = bindings[i];
                // Each binding yields one reference per tag in its expression, with the bound
                // property name as its path. Replace later passes that path to GetBinding to find
                // the same binding again.
                result.AddRange(FindTags(bindableObject, descriptor.BoundPropertyName, descriptor.Expression.ExpressionTree));
            }

            return result.ToArray();
        }

        public static LocatedReference[] FindTags(IScriptableObject scriptableObject)
        {
            var result = new List<LocatedReference>();

            var points = scriptableObject.ScriptPoints;
            // A null ScriptPoints array gives an empty result, and a point without a definition
            // adds nothing.
            if (points == null) return result.ToArray();

            for (var i = 0; i < points.Length; i++)
            {
                var point = points[i];

                var definition = scriptableObject.GetDefinition(point.Id);
                if (definition == null) continue;

                _ = definition.ScriptText;

                var references = definition.ReferencedComponents;

                for (var j = 0; j < references.Length; j++)
                {
                    var reference = references[j];

                    LocatedReference locatedReference = null;

                    // Only Function, Tag and Text segments become references, and other segment
                    // types are dropped. The script point id is stored as the path so Replace can
                    // fetch the same definition later.
                    if (reference.Type == SyntaxSegmentType.Function)
                    {
                        locatedReference = new LocatedReference(scriptableObject, point.Id, TextModel.LocatedReferenceObjectType.ScriptPoints, reference.Handle.Name, LocatedReferenceType.Function);
                        result.Add(locatedReference);
                    }
                    else if (reference.Type == SyntaxSegmentType.Tag)
                    {
                        locatedReference = new LocatedReference(scriptableObject, point.Id, TextModel.LocatedReferenceObjectType.ScriptPoints, reference.Handle.Name, LocatedReferenceType.Tag);
                        result.Add(locatedReference);
                    }
                    else if (reference.Type == SyntaxSegmentType.Text)
                    {
                        locatedReference = new LocatedReference(scriptableObject, point.Id, TextModel.LocatedReferenceObjectType.ScriptPoints, reference.Handle.Name, LocatedReferenceType.Text);
                        result.Add(locatedReference);
                    }
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Returns true only when every matching reference allowed by replaceMode resolves.
        /// canForceSubstitute ends false if any failing reference cannot be forced. For example,
        /// with three matches where one resolves, one fails but can be forced and one fails and
        /// cannot, the result is false and canForceSubstitute is false.
        /// </summary>
        public static bool IsReplaceValid(LocatedReference[] locatedReferences, string oldText, string newText, LocatedReferenceType replaceMode, ref bool canForceSubstitute)
        {
            var messages = new List<string>();

            var result = true;
            var canForce = true;

            for (var i = 0; i < locatedReferences.Length; i++)
            {
                var locatedReference = locatedReferences[i];

                if (locatedReference.Reference.ToUpper().IndexOf(oldText.ToUpper()) == -1) continue; // reference doesn't match text to find

                var visitor = new ReferenceReplacer(locatedReference, oldText, newText);
                // This is a bitwise mask test, so a combined mode such as All admits any reference
                // whose type shares a bit with it.
                if ((locatedReference.ReferenceType & replaceMode) == 0) continue;

                string message = null;
                var canForceReference = false;
                // A resolved reference leaves result unchanged. Any unresolved one makes the whole
                // check fail.
                if (visitor.TryResolve(ref canForceReference, ref message)) continue;

                if (canForceReference)
                {
                    messages.Add(message);
                }
                else
                {
                    canForce = false;
                }

                result = false;
            }
            canForceSubstitute = canForce;

            return result;
        }

        /// <summary>
        /// Delegates with LocatedReferenceType.All as the mode and true for force.
        /// </summary>
        public static void Replace(LocatedReference[] locatedReferences, string oldText, string newText, bool force, ref int numReplaced)
        {
            Replace(locatedReferences, oldText, newText, LocatedReferenceType.All, true, ref numReplaced);
        }

        /// <summary>
        /// numReplaced is reset to zero and then counts each reference queued for rewriting, before
        /// any rewrite is attempted.
        /// </summary>
        public static void Replace(LocatedReference[] locatedReferences, string oldText, string newText, LocatedReferenceType replaceMode, bool force, ref int numReplaced)
        {
            numReplaced = 0;

            // Script references are keyed per definition so that all renames in one script are
            // applied in a single pass. Binding references are kept in a flat list and rewritten
            // one by one.
            var textRenamings = new TwoLevelList<string, ReferenceReplacer>();
            var tagRenamings = new List<ReferenceReplacer>();

            for (var i = 0; i < locatedReferences.Length; i++)
            {
                var locatedReference = locatedReferences[i];

                if (!locatedReference.Reference.ToLower().Contains(oldText.ToLower())) continue; // reference doesn't match text to find

                var visitor = new ReferenceReplacer(locatedReference, oldText, newText);

                if ((locatedReference.ReferenceType & replaceMode) == 0) continue;

                // The source span decides which list a reference joins. Sources of any other kind
                // are neither counted nor rewritten.
                if (visitor.GetSource().GetSourceSpan() == TextModel.LocatedReferenceObjectType.Binding)
                {
                    numReplaced++;
                    tagRenamings.Add(visitor);
                }

                if (visitor.GetSource().GetSourceSpan() == TextModel.LocatedReferenceObjectType.ScriptPoints)
                {
                    numReplaced++;
                    // The key is the object name's length, the object name and the script point
                    // id, so one group holds exactly the references of one script definition.
                    textRenamings.Add(visitor.GetSource().ReferencingObject.Name.Length + ":" + visitor.GetSource().ReferencingObject.Name + visitor.GetSource().ReferencingObjectPath, visitor);
                }
            }

            foreach (var renaming in tagRenamings)
            {
                // ReferencingObjectPath holds the property name that the private FindTags
                // recorded, so this finds the binding that produced the reference.
                var binding = ((IBindableObject)renaming.GetSource().ReferencingObject.GetComponent()).GetBinding(renaming.GetSource().ReferencingObjectPath);
                RenameTagInExpression(binding.Expression.ExpressionTree, renaming);
            }

            var textRenamingCategories = textRenamings.GetCategories();
            // Groups are handled in sorted key order, so scripts are rewritten in a repeatable
            // sequence.
            using (var enumerator = textRenamingCategories.OrderBy(str => str).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var scriptObjectPath = enumerator.Current;
                    var renamings = textRenamings.GetValues(scriptObjectPath);

                    // Every renaming in a group shares the same object and script point, so the
                    // first one supplies both.
                    var referencingObjectPath = renamings[0].GetSource().ReferencingObjectPath;
                    var referencingObject = (IScriptableObject)renamings[0].GetSource().ReferencingObject.GetComponent();

                    var definition = (IScriptDefinition)referencingObject.GetDefinition(referencingObjectPath);
                    var oldValues = renamings.Select(r => r.GetSource().Reference).ToArray();
                    var newValues = renamings.Select(r => r.GetLiteralNewText()).ToArray();
                    // The old and new values are parallel arrays in the same order, so index i of
                    // oldValues is replaced by index i of newValues.
                    definition.ReplaceReferences(oldValues, newValues);

                    ScriptCompileError[] errors = null;
                    // Once the text has changed, the definition is recompiled and the result is
                    // attached back to the same script point. Compile errors are collected into
                    // errors, which is not read afterwards.
                    referencingObject.AttachScript(referencingObjectPath, definition.Compile(ref errors), definition);
                }
            }
        }

        #endregion API

        #region Private functions

        private static LocatedReference[] FindTags(IBindableObject bindableObject, string propertyName, Expression expression)
        {
            // Produces one Tag-typed reference per tag the expression references, with the
            // binding's property name as the path.
            return expression.GetTagReferences().Select(t => new LocatedReference((IApplicationComponent)bindableObject, propertyName, TextModel.LocatedReferenceObjectType.Binding, t.SourceHandle.Name, LocatedReferenceType.Tag)).ToArray();
        }

        private static bool RenameTagInExpression(Expression expression, ReferenceReplacer renaming)
        {
            // Only Tag references are rewritten. For any other type the && short-circuits, so
            // ReplaceTag is never called and false is returned.
            return renaming.GetSource().ReferenceType == LocatedReferenceType.Tag && expression.ReplaceTag(renaming.GetSource().Reference, renaming.GetLiteralNewText());
        }
        #endregion
    }
}
