/*
 * Holds one pending replacement of a located script reference and derives the new name by
 * substituting the old text with the new text inside that reference. TryResolveTarget then checks
 * the host register to see whether the source and the derived target exist and are compatible, and
 * it reports through its ref parameters when only the target can be found.
 */
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace;
using Cognex.Designer.Scripting.IDE.Properties;

namespace ScriptReferenceReplace
{
  internal class ReferenceReplacement
  {
    private readonly LocatedReference m_locatedReference;
    private readonly string m_newReference;
    private readonly string m_oldReference;
    private readonly string m_pointId;

    public ReferenceReplacement(
      LocatedReference p_locatedReference,
      string p_oldValue,
      string p_newValue)
    {
      this.m_locatedReference = p_locatedReference;
      this.m_oldReference = p_oldValue;
      this.m_pointId = p_newValue;
      // Replace substitutes every occurrence, so the old text "A" in the reference "A.A" with the
      // new text "B" yields "B.B".
      this.m_newReference = this.m_locatedReference.Reference.Replace(this.m_oldReference, this.m_pointId);
    }

    public LocatedReference Source => this.m_locatedReference;

    public string NewReferenceName => this.m_newReference;

    public bool TryResolveTarget(ref bool p_warning, ref string p_warningString)
    {
      // A tag succeeds only when both tags are registered and share a DataType. A registered
      // source with a missing or mismatched target returns false and sets no warning.
      if (this.m_locatedReference.ReferenceType == LocatedReferenceType.Tag)
      {
        if (Host.Register.Exists(this.m_locatedReference.Reference))
        {
          ITag component = Host.Register.GetComponent(this.m_locatedReference.Reference) as ITag;
          if (component != null && Host.Register.Exists(this.m_newReference) && Host.Register.GetComponent(this.m_newReference) is ITag tag && tag.DataType == component.DataType)
            return true;
        }
        else
        {
          // When the source is missing, the warning text is always set, but p_warning is raised
          // only if the target exists as a tag; the method still returns false.
          p_warningString = Resources.TheSourceTagDoesNotExist;
          if (Host.Register.Exists(this.m_newReference) && Host.Register.GetComponent(this.m_newReference) is ITag)
            p_warning = true;
        }
      }
      else if (this.m_locatedReference.ReferenceType == LocatedReferenceType.Function)
      {
        // Functions are checked only for existence and type, with no comparison between source and
        // target.
        if (Host.Register.Exists(this.m_locatedReference.Reference))
          return Host.Register.Exists(this.m_newReference) && Host.Register.GetComponent(this.m_newReference) is IFunction;
        p_warningString = (string) Resources.SourceFunctionDoesNotExist;
        if (Host.Register.Exists(this.m_newReference) && Host.Register.GetComponent(this.m_newReference) is IFunction)
          p_warning = true;
      }
      // Other reference types, and every case that does not resolve, return false.
      return false;
    }
  }
}
