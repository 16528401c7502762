/*
 * Finds the tag, text and function references in components' binding expressions and scripts, and
 * rewrites them. The FindTags overloads walk an element and its child elements, building
 * LocatedReference records from each binding's expression tree and from each script point's
 * referenced components. IsReplaceValid checks whether the matching substitutions are valid or
 * could be forced. Replace then applies them, editing expression trees one reference at a time and
 * grouping script edits by owner and script point, so each script is rewritten and recompiled
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Core.Internal;
using SyntaxSegmentType = Cognex.Designer.Scripting.Internal.SyntaxSegmentType;


namespace Cognex.Designer.HMI.IDE.Actions.FindReplace
{
    public static class FindReplaceTool
    {
        #region Public interface

        /// <summary>
        /// Recurses through the ChildComponents of containers. The result holds the element's own
        /// references first, then each child's subtree in turn, and only children that are IElement
        /// are visited.
        /// </summary>
        public static LocatedReference[] FindTags(IElement element)
        {
            List<LocatedReference> tags = new List<LocatedReference>();

            // The element must also be an IApplicationComponent, because it is cast directly
            // rather than tested.
            tags.AddRange(FindTags((IApplicationComponent)element));

            IProjectComponentContainer container = element as IProjectComponentContainer;
            if (container != null)
            {
                foreach (IElement child in container.ChildComponents.OfType<IElement>())
                {
                    tags.AddRange(FindTags(child));
                }
            }

            return tags.ToArray();
        }

        /// <summary>
        /// A component that is both bindable and scriptable gives its binding references before its
        /// script references; one that is neither gives an empty array.
        /// </summary>
        public static LocatedReference[] FindTags(IApplicationComponent component)
        {
            List<LocatedReference> tags = new List<LocatedReference>();

            if (component is IBindableObject)
            {
                tags.AddRange(FindTags((IBindableObject)component));
            }
            if (component is IScriptableObject)
            {
                tags.AddRange(FindTags((IScriptableObject)component));
            }

            return tags.ToArray();
        }

        public static LocatedReference[] FindTags(IBindableObject bindableObject)
        {
            List<LocatedReference> locatedReferences = new List<LocatedReference>();

            foreach (BindingDescriptor bd in bindableObject.Bindings)
            {
                // The bound property name becomes the reference path, which Replace later passes
                // back to GetBinding to find the same binding.
                locatedReferences.AddRange(FindTags(bindableObject, bd.BoundPropertyName, bd.Expression.ExpressionTree));
            }

            return locatedReferences.ToArray();
        }

        /// <summary>
        /// Every tag reference in the tree becomes a Tag-type record owned by an Expression, keyed
        /// by the tag handle's name.
        /// </summary>
        static LocatedReference[] FindTags(IBindableObject owner, string path, Expression c)
        {
            return (from t in c.GetTagReferences() select new LocatedReference((IApplicationComponent)owner, path, ReferenceOwnerType.Expression, t.SourceHandle.Name, LocatedReferenceType.Tag)).ToArray();
        }


        public static LocatedReference[] FindTags(IScriptableObject scriptableObject)
        {
            List<LocatedReference> locatedReferences = new List<LocatedReference>();

            ScriptablePoint[] scriptPoints = scriptableObject.ScriptPoints;
            // A scriptable object with no script points gives an empty result rather than failing.
            if (scriptPoints == null)
            {
                return locatedReferences.ToArray();
            }

            foreach (ScriptablePoint scriptPoint in scriptPoints)
            {
                IScriptDefinition scriptDefinition = scriptableObject.GetDefinition(scriptPoint.Id);

                // Script points without a definition contribute nothing.
                if (scriptDefinition != null)
                {
                    //The ScriptText access will force the compiler to examine the script and populate it's
                    //ReferencedComponents list.
                    string[] scriptLines = scriptDefinition.ScriptText;
                    ScriptObjectReference[] references = scriptDefinition.ReferencedComponents;

                    foreach (ScriptObjectReference r in references)
                    {
                        LocatedReference locatedReference = null;
                        // Reference types other than Tag, Text and Func leave locatedReference
                        // null and are dropped by the check below.
                        switch (r.Type)
                        {
                            case SyntaxSegmentType.Tag:
                                locatedReference = new LocatedReference(scriptableObject, scriptPoint.Id, ReferenceOwnerType.Script, r.Handle.Name, LocatedReferenceType.Tag);
                                break;

                            case SyntaxSegmentType.Text:
                                locatedReference = new LocatedReference(scriptableObject, scriptPoint.Id, ReferenceOwnerType.Script, r.Handle.Name, LocatedReferenceType.Text);
                                break;

                            case SyntaxSegmentType.Func:
                                locatedReference = new LocatedReference(scriptableObject, scriptPoint.Id, ReferenceOwnerType.Script, r.Handle.Name, LocatedReferenceType.Function);
                                break;
                        }

                        if (locatedReference != null)
                        {
                            locatedReferences.Add(locatedReference);
                        }
                    }
                }
            }
            return locatedReferences.ToArray();
        }

        /// <summary>
        /// Returns false if any matching substitution of an enabled type is invalid.
        /// canForceSubstitute comes back true only when every invalid substitution reports it can
        /// be forced, and it is also true when none is invalid.
        /// </summary>
        public static bool IsReplaceValid(LocatedReference[] locatedReferences, string oldText, string newText, LocatedReferenceType replaceMode, ref bool canForceSubstitute)
        {
            bool isValid = true;
            bool canForceAll = true;

            foreach (LocatedReference locatedReference in locatedReferences)
            {
                // The match is a case-insensitive substring test: oldText "tag" matches the
                // reference "Line1.TAG_A", and an empty oldText matches every reference.
                if (locatedReference.Reference.ToUpper().IndexOf(oldText.ToUpper()) != -1)
                {
                    ReferenceSubstitution substitution = new ReferenceSubstitution(locatedReference, oldText, newText);

                    // replaceMode is a flag set, so a reference is checked only if its type shares
                    // a bit with it.
                    if ((locatedReference.ReferenceType & replaceMode) == 0)
                    {
                        continue;
                    }

                    string invalidMessage = null;
                    bool canForce = false;

                    if (!substitution.IsValid(ref canForce, ref invalidMessage))
                    {
                        if (!canForce)
                        {
                            canForceAll = false;
                        }
                        isValid = false;
                    }
                }
            }

            // The out value is written on every call, overwriting whatever the caller passed in.
            canForceSubstitute = canForceAll;
            return isValid;
        }

        public static void Replace(LocatedReference[] locatedReferences, string oldText, string newText, bool force, ref int numReplaced)
        {
            // Passes LocatedReferenceType.All, so references of every type are eligible.
            Replace(locatedReferences, oldText, newText, LocatedReferenceType.All, true, ref numReplaced);
        }

        public static void Replace(LocatedReference[] locatedReferences, string oldText, string newText, LocatedReferenceType replaceMode, bool force, ref int numReplaced)
        {
            // numReplaced counts the substitutions queued for Expression and Script owners, not
            // the edits that later succeed.
            numReplaced = 0;

            // Script substitutions are grouped under a string key so that each owner and script
            // point pair is edited in one batch.
            TwoLevelList<string, ReferenceSubstitution> categories = new TwoLevelList<string, ReferenceSubstitution>();
            List<ReferenceSubstitution> expressionSubstitutions = new List<ReferenceSubstitution>();

            foreach (LocatedReference locatedReference in locatedReferences)
            {
                if (!locatedReference.Reference.ToLower().Contains(oldText.ToLower()))
                {
                    continue;
                }

                ReferenceSubstitution substitution = new ReferenceSubstitution(locatedReference, oldText, newText);

                if ((locatedReference.ReferenceType & replaceMode) == 0)
                {
                    continue;
                }

                // References whose owner type is neither Expression nor Script are neither counted
                // nor applied.
                if (substitution.LocatedReference.ReferencingObjectType == ReferenceOwnerType.Expression)
                {
                    ++numReplaced;
                    expressionSubstitutions.Add(substitution);
                }
                else if (substitution.LocatedReference.ReferencingObjectType == ReferenceOwnerType.Script)
                {
                    ++numReplaced;
                    // The key prefixes the owner name with its length before the script point id,
                    // so two different owner and script point pairs never share a category.
                    categories.Add(((Handle)substitution.LocatedReference.ReferencingObject).Name.Length + ":" + ((Handle)substitution.LocatedReference.ReferencingObject).Name + substitution.LocatedReference.ReferencingObjectPath, substitution);
                }
            }

            // Each expression substitution looks up its binding again through the owner handle and
            // property path, then edits that expression tree directly.
            foreach (ReferenceSubstitution substitution in expressionSubstitutions)
            {
                IApplicationComponent owner = (IApplicationComponent)((Handle)substitution.LocatedReference.ReferencingObject).GetComponent();
                string path = substitution.LocatedReference.ReferencingObjectPath;
                BindingDescriptor bd = ((IBindableObject)owner).GetBinding(path);

                ReplaceTag(bd.Expression.ExpressionTree, substitution);
            }

            // Categories are taken in sorted key order, so scripts are rewritten in a fixed order
            // on every run.
            foreach (string category in categories.GetCategories().OrderBy(c => c))
            {
                ReferenceSubstitution[] substitutions = categories.GetValues(category);

                // All substitutions in a category share one owner and one path, so the first entry
                // supplies both.
                string path = (string)substitutions[0].LocatedReference.ReferencingObjectPath;
                IScriptableObject script = (IScriptableObject)((Handle)substitutions[0].LocatedReference.ReferencingObject).GetComponent();

                IScriptDefinition scriptDefinition = script.GetDefinition(path);

                // oldTexts and newTexts are parallel arrays, so index i pairs each old reference
                // with its replacement.
                string[] oldTexts = substitutions.Select(rs => rs.LocatedReference.Reference).ToArray();
                string[] newTexts = substitutions.Select(rs => rs.NewReference).ToArray();

                // All of a script's references are replaced in one call, then the script is
                // compiled and the result attached to the same script point. The compile errors
                // are collected but not examined here.
                scriptDefinition.ReplaceReferences(oldTexts, newTexts);
                ScriptCompileError[] compileErrors = null;
                script.AttachScript(path, scriptDefinition.Compile(ref compileErrors), scriptDefinition);
            }
        }

        static bool ReplaceTag(Expression c, ReferenceSubstitution e)
        {
            // Returns true only when the reference is a Tag and the expression's own ReplaceTag
            // reports a change, so Text and Function references leave the expression untouched.
            return e.LocatedReference.ReferenceType == LocatedReferenceType.Tag && c.ReplaceTag(e.LocatedReference.Reference, e.NewReference);
        }
        #endregion
    }
}
