/*
 * Builds the replacement text for one tag or function reference and checks that the result names a
 * usable component. The constructor computes the text once, and TryValidate looks up both the
 * source and the replaced names in Host.Register.
 */
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace;
using Cognex.Designer.Scripting.IDE.Properties;

namespace ReferenceReplacement
{
  internal class ReplaceReference
  {
    private readonly LocatedReference _reference;
    private readonly string _stringExp;
    private readonly string _originReference;
    private readonly string _modifiedReference;

    public ReplaceReference(
      LocatedReference reference,
      string originReference,
      string modifiedReference)
    {
      this._reference = reference;
      this._originReference = originReference;
      this._modifiedReference = modifiedReference;
      // Every ordinal occurrence is replaced, not just whole names. For example, origin "Line1"
      // and modified "Line2" turn "Line10" into "Line20".
      this._stringExp = this._reference.Reference.Replace(this._originReference, this._modifiedReference);
    }

    public LocatedReference Reference
    {
      get
      {
        return this._reference;
      }
    }

    public string ReplacedText
    {
      get
      {
        return this._stringExp;
      }
    }

    /// <summary>
    /// Returns true only when the source exists and the replacement is a component of the same
    /// kind; for tags the two DataTypes must also match. When the source is missing, error is set
    /// and isNewName flags a replacement that already exists, but the result is still false.
    /// </summary>
    public bool TryValidate(ref bool isNewName, ref string error)
    {
      if (this._reference.ReferenceType == LocatedReferenceType.Tag)
      {
        if (Host.Register.Exists(this._reference.Reference))
        {
          ITag tag1 = Host.Register.GetComponent(this._reference.Reference) as ITag;
          if (Host.Register.Exists(this._stringExp))
          {
            ITag component = Host.Register.GetComponent(this._stringExp) as ITag;
            // A source registered as something other than an ITag leaves tag1 null and fails here.
            if (component != null && tag1 != null && component.DataType == tag1.DataType)
              return true;
          }
        }
        else
        {
          error = Resources.TheSourceTagDoesNotExist;
          if (Host.Register.Exists(this._stringExp) && Host.Register.GetComponent(this._stringExp) is ITag)
            isNewName = true;
        }
      }
      if (this._reference.ReferenceType == LocatedReferenceType.Function)
      {
        if (Host.Register.Exists(this._reference.Reference))
        {
          if (Host.Register.Exists(this._stringExp) && Host.Register.GetComponent(this._stringExp) is IFunction)
            return true;
        }
        else
        {
          error = Resources.SourceFunctionDoesNotExist;
          if (Host.Register.Exists(this._stringExp) && Host.Register.GetComponent(this._stringExp) is IFunction)
            isNewName = true;
        }
      }
      // Any other reference type falls through to false with error and isNewName untouched.
      return false;
    }
  }
}
