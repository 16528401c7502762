/*
 * Immutable record of one name occurrence: the referencing component's handle, the path inside it
 * (bound property name or script point id), whether it came from a binding or a script point, the
 * referenced name, and its type. Storing the Handle rather than the component lets Replace resolve
 * the owner later through GetComponent.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace
{
   public class LocatedReference
   {
      private readonly string m_reference;
      private readonly LocatedReferenceType m_referenceType;
      private readonly Handle m_referencingObject;
      private readonly string m_path;
      private readonly ReferenceKinds.ReferencingKind m_referencingObjectType;
      
      internal LocatedReference(
         IApplicationComponent referencingObject,
         string path,
         ReferenceKinds.ReferencingKind referencingObjectType,
         string reference,
         LocatedReferenceType referenceType)
      {
         m_referencingObject = referencingObject.Handle;
         m_path = path;
         m_reference = reference;
         m_referenceType = referenceType;
         m_referencingObjectType = referencingObjectType;
      }

      public Handle ReferencingObject
      {
         get { return m_referencingObject; }
      }

      public string ReferencingObjectPath
      {
         get { return m_path; }
      }

      public LocatedReferenceType ReferenceType
      {
         get { return m_referenceType; }
      }

      public string Reference
      {
         get { return m_reference; }
      }   

      /// <summary>
      /// Replace uses this kind to choose between editing a binding expression and editing a script
      /// definition.
      /// </summary>
      internal ReferenceKinds.ReferencingKind GetReferencingKind()
      {
         return m_referencingObjectType;
      }
   }
}
