/*
 * Computes once the rewritten name of a tag or function reference by replacing the old text with
 * the new text, then checks it against Host.Register. ValidateReference reports through its return
 * value whether the rewrite targets a compatible component, and through its ref parameters why not
 * and whether the target exists when the source is gone.
 */
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace;

namespace FindReplaceScripts
{
    internal class LocatedReferenceRewriter
    {
        private readonly LocatedReference _locatedReference;
        private readonly string _replacedText;
        private readonly string _oldText;
        private readonly string _newText;

        public LocatedReferenceRewriter(LocatedReference locatedReference, string oldText, string newText)
        {
            _locatedReference = locatedReference;
            _oldText = oldText;
            _newText = newText;
            // string.Replace substitutes every occurrence, not just whole names: with oldText "A"
            // and newText "B", "Area.A" becomes "Brea.B". An empty oldText makes Replace throw
            // ArgumentException.
            _replacedText = locatedReference.Reference.Replace(oldText, newText);
        }

        public LocatedReference Reference
        {
            get { return _locatedReference; }
        }

        public string ReplacedText
        {
            get { return _replacedText; }
        }

        /// <summary>
        /// Returns true only when the source is registered and the rewritten name resolves to a
        /// component of the same kind; tags must also share a DataType. reason and within are
        /// written only when the source is not registered, so callers must initialise them.
        /// </summary>
        public bool ValidateReference(ref bool within, ref string reason)
        {
            if (_locatedReference.ReferenceType == LocatedReferenceType.Tag)
            {
                if (Host.Register.Exists(_locatedReference.Reference))
                {
                    var tagSource = Host.Register.GetComponent(_locatedReference.Reference) as ITag;
                    if (Host.Register.Exists(_replacedText))
                    {
                        if (Host.Register.GetComponent(_replacedText) is ITag tagDestination)
                        {
                            if (tagSource != null && tagDestination.DataType == tagSource.DataType)
                            {
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    reason = Cognex.Designer.Scripting.IDE.Properties.Resources.TheSourceTagDoesNotExist;
                    if (Host.Register.Exists(_replacedText))
                    {
                        if (Host.Register.GetComponent(_replacedText) is ITag)
                        {
                            within = true;
                        }
                    }
                }
            }
            else if (_locatedReference.ReferenceType == LocatedReferenceType.Function)
            {
                // Unlike the tag branch, the source's type is not compared, so any registered
                // IFunction target is accepted.
                if (Host.Register.Exists(_locatedReference.Reference))
                {
                    if (Host.Register.Exists(_replacedText))
                    {
                        if (Host.Register.GetComponent(_replacedText) is IFunction)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    reason = Cognex.Designer.Scripting.IDE.Properties.Resources.SourceFunctionDoesNotExist;
                    if (Host.Register.Exists(_replacedText))
                    {
                        if (Host.Register.GetComponent(_replacedText) is IFunction)
                        {
                            within = true;
                        }
                    }
                }
            }

            // References of any other type also end here.
            return false;
        }
    }
}
