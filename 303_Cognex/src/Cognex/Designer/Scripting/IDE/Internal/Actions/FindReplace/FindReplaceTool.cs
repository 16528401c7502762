/*
 * Collects located name references (tags, functions and text) from application components and
 * rewrites them in place. The FindTags overloads walk a component, its bindings, its script points
 * and, recursively, its child components, producing flat arrays of LocatedReference.
 * IsReplaceValid checks such an array before a rename, and Replace then applies it. Replace sends
 * binding references straight into the binding's expression tree. It groups script references by
 * owner and script point, so that each script definition is edited once and recompiled once.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using App.FindReplace;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting.Internal;

namespace Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace
{
   public abstract class FindReplaceTool
   {
      /// <summary>
      /// Results come in this order: the component's own binding references, then its script
      /// references, then those of each child, depth first. A component that is both bindable and
      /// scriptable contributes both sets.
      /// </summary>
      public static LocatedReference[] FindTags( IApplicationComponent component )
      {
         List< LocatedReference > tags = new List< LocatedReference >();

         if (component is IBindableObject)
         {
            tags.AddRange( FindTags( (IBindableObject) component ) );
         }

         if (component is IScriptableObject)
         {
            tags.AddRange( FindTags( (IScriptableObject) component ) );
         }

         // Recurses through nested containers; children that are not IApplicationComponent are
         // skipped by OfType.
         if (component is IProjectComponentContainer container)
         {
            foreach (IApplicationComponent applicationComponent in container.ChildComponents.OfType<IApplicationComponent>())
            {
               tags.AddRange( FindTags( applicationComponent ) );
            }
         }

         return tags.ToArray();
      }

      /// <summary>
      /// Yields one Tag reference per tag found in each binding's expression tree, with the bound
      /// property name as the path.
      /// </summary>
      public static LocatedReference[] FindTags( IBindableObject bindableObject )
      {
         List< LocatedReference > tags = new List< LocatedReference >();

         BindingDescriptor[] bindings = bindableObject.Bindings;
         for (int i = 0; i < bindings.Length; ++i)
         {
            BindingDescriptor descriptor = bindings[ i ];
            
            tags.AddRange( 
               GetLocatedReferences( 
                  bindableObject, 
                  descriptor.BoundPropertyName, 
                  descriptor.Expression.ExpressionTree ));

         }
         
         return tags.ToArray();
         
         // The cast to IApplicationComponent requires every bindable object passed in to also be
         // an application component; otherwise it throws InvalidCastException.
         LocatedReference[] GetLocatedReferences(
            IBindableObject owner,
            string boundPropertyName,
            Expression exp )
         {
            return 
               exp
               .GetTagReferences()
               .Select(t =>
                  new LocatedReference(
                     (IApplicationComponent) owner,
                     boundPropertyName,
                     ReferenceKinds.ReferencingKind.Binding,
                     t.SourceHandle.Name,
                     LocatedReferenceType.Tag ) )
               .ToArray();
         }
      }

      /// <summary>
      /// Returns an empty array when ScriptPoints is null, and skips script points that have no
      /// definition. Each reference records the script point id as its path, which Replace later
      /// passes back to GetDefinition and AttachScript.
      /// </summary>
      public static LocatedReference[] FindTags( IScriptableObject scriptableObject )
      {
         List< LocatedReference > tags = new List< LocatedReference >();

         ScriptablePoint[] points = scriptableObject.ScriptPoints;
         if (points != null)
         {
            for (int j = 0; j < points.Length; ++j)
            {
               ScriptablePoint point = points[ j ];
               IScriptDefinition definition = scriptableObject.GetDefinition( point.Id );
               if (definition != null)
               {
                  string[] text = definition.ScriptText;
                  foreach (ScriptObjectReference scriptObjectReference in definition.ReferencedComponents)
                  {
                     LocatedReference reference = null;
                     // Only Func, Tag and Text segments produce references; any other segment type
                     // is ignored.
                     switch (scriptObjectReference.Type)
                     {
                        case Cognex.Designer.Scripting.Internal.SyntaxSegmentType.Func:
                           reference =
                              new LocatedReference(
                                 (IApplicationComponent) scriptableObject,
                                 point.Id,
                                 ReferenceKinds.ReferencingKind.ScriptPoint,
                                 scriptObjectReference.Handle.Name,
                                 LocatedReferenceType.Function );
                           tags.Add( reference );
                           break;

                        case Cognex.Designer.Scripting.Internal.SyntaxSegmentType.Tag:
                           reference =
                              new LocatedReference(
                                 (IApplicationComponent) scriptableObject,
                                 point.Id,
                                 ReferenceKinds.ReferencingKind.ScriptPoint,
                                 scriptObjectReference.Handle.Name,
                                 LocatedReferenceType.Tag );
                           tags.Add( reference );
                           break;

                        case Cognex.Designer.Scripting.Internal.SyntaxSegmentType.Text:
                           reference =
                              new LocatedReference(
                                 (IApplicationComponent) scriptableObject,
                                 point.Id,
                                 ReferenceKinds.ReferencingKind.ScriptPoint,
                                 scriptObjectReference.Handle.Name,
                                 LocatedReferenceType.Text );
                           tags.Add( reference );
                           break;
                     }
                  }
               }
            }
         }

         return tags.ToArray();
      }

      /// <summary>
      /// Determines whether a replace can take place or not based on a type match
      /// between authored type of the reference and the replaceMode of the current
      /// find/replace operation.
      /// </summary>
      /// <param name="locatedReferences"></param>
      /// <param name="oldText"></param>
      /// <param name="newText"></param>
      /// <param name="replaceMode"></param>
      /// <param name="canForceSubstitute"></param>
      /// <returns></returns>
      public static bool IsReplaceValid( 
         LocatedReference[] locatedReferences, 
         string oldText, 
         string newText, 
         LocatedReferenceType replaceMode,
         ref bool canForceSubstitute )
      {
         bool result = true;
         bool canSubstitute = true; // Can be substituted 
         List< string > foundReferences = new List< string >();
         
         foreach (LocatedReference loc in locatedReferences)
         {
            if (loc.Reference.ToUpper().IndexOf( oldText.ToUpper() ) != -1)
            {
               var tagReference = new ReplaceOperation( loc, oldText, newText );
               if ((loc.ReferenceType & replaceMode) != 0) // Is match?
               {
                  // A failing IsTag makes the whole check return false, even when the other
                  // references would pass.
                  if (!tagReference.IsTag( out bool isFound, out string foundReference ))
                  {
                     if (isFound)
                     {
                        foundReferences.Add( foundReference );
                     }
                     else
                     {
                        canSubstitute = false;
                     }
                     result = false; // if ANY instances fail then all fail
                  }
               }
            }
         }

         canForceSubstitute = canSubstitute;
            
         return result;
      }

      /// <summary>
      /// Replaces text in all references of reference group.
      /// </summary>
      /// <param name="locatedReferences"></param>
      /// <param name="oldText"></param>
      /// <param name="newText"></param>
      public static void Replace(
         LocatedReference[] locatedReferences, 
         string oldText, 
         string newText,
         bool force,
         ref int numReplaced )
      {         
         // Delegates with LocatedReferenceType.All as the mode, so references of any type that
         // contain oldText are processed.
         Replace( 
            locatedReferences, 
            oldText, 
            newText, 
            LocatedReferenceType.All, // Any
            true,
            ref numReplaced );
      }      

      /// <summary>
      /// Replaces text in all references of reference group.
      /// </summary>
      /// <param name="locatedReferences"></param>
      /// <param name="oldText"></param>
      /// <param name="newText"></param>
      public static void Replace(
         LocatedReference[] locatedReferences,
         string oldText, 
         string newText,
         LocatedReferenceType replaceMode,
         bool force,
         ref int numReplaced )
      {
         // numReplaced is reset and then counts references as they are queued, before any
         // replacement is carried out.
         numReplaced = 0;

         List< ReplaceOperation > ownerBindableObjects = new List< ReplaceOperation >();
         TwoLevelList< string, ReplaceOperation > ownerScriptablePoints = new TwoLevelList< string, ReplaceOperation >();

         foreach (LocatedReference loc in locatedReferences)
         {
            // Same case-insensitive substring test as IsReplaceValid, so references that were
            // validated there are the ones selected here.
            if (loc.Reference.ToLower().Contains(oldText.ToLower()))
            {
               var tagReference = new ReplaceOperation( loc, oldText, newText );

               // Matching types only
               if ((loc.ReferenceType & replaceMode) == 0)
               {
                  continue;
               }

               if (tagReference.Reference.GetReferencingKind() == ReferenceKinds.ReferencingKind.Binding)
               {
                  numReplaced += 1;
                  ownerBindableObjects.Add( tagReference );
               }

               if (tagReference.Reference.GetReferencingKind() == ReferenceKinds.ReferencingKind.ScriptPoint)
               {
                  numReplaced += 1;
                  // The group key is the owner name's length, the owner name and the script point
                  // path, e.g. "Panel1" and "OnLoad" give "6:Panel1OnLoad".
                  ownerScriptablePoints.Add( tagReference.Reference.ReferencingObject.Name.Length + ":" + tagReference.Reference.ReferencingObject.Name + tagReference.Reference.ReferencingObjectPath, tagReference );
               }
            }
         }

         // Bindings are resolved through the stored handle and the bound property name. Only Tag
         // references change the expression, and ReplaceTagInBinding skips the rest.
         foreach (ReplaceOperation r in ownerBindableObjects)
         {
            IBindableObject bindableObject = (IBindableObject) r.Reference.ReferencingObject.GetComponent();
            ReplaceTagInBinding(
               bindableObject.GetBinding( r.Reference.ReferencingObjectPath ).Expression.ExpressionTree,
               r );
         }

         // Each category holds every operation for one owner and script point, so the first entry
         // supplies the shared path and component. Processing in sorted key order makes the order
         // of edits repeatable.
         foreach(string s in ownerScriptablePoints.GetCategories().OrderBy(str => str))
         {
            string path = ownerScriptablePoints.GetValues( s )[0].Reference.ReferencingObjectPath;
            IScriptableObject so = (IScriptableObject)ownerScriptablePoints.GetValues( s )[0].Reference.ReferencingObject.GetComponent();
            IScriptDefinition definition = so.GetDefinition( path );
            // oldReferences and newReferences are parallel arrays: entry i of the original names
            // maps to entry i of the replacement results.
            string[] oldReferences =
               ownerScriptablePoints.GetValues( s )
                  .Select( r => r.Reference.Reference )
                  .ToArray();
            string[] newReferences =
               ownerScriptablePoints.GetValues( s )
                  .Select( r => r.Result )
                  .ToArray();
            definition.ReplaceReferences( oldReferences, newReferences );
            ScriptCompileError[] errors = null;
            // The edited definition is recompiled and attached again to the same script point.
            so.AttachScript( path, definition.Compile( ref errors ), definition );
         }
      }

      /// <summary>
      /// The &amp;&amp; short-circuits, so ReplaceTag is only called for Tag references. The result
      /// is false for any other type or when ReplaceTag reports false.
      /// </summary>
      private static bool ReplaceTagInBinding( Expression expression, ReplaceOperation operation )
      {
         return operation.Reference.ReferenceType == LocatedReferenceType.Tag &&
            expression.ReplaceTag( operation.Reference.Reference, operation.Result );
      }
   }
}
