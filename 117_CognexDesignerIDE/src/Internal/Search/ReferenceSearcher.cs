/*
 * Checks each reference held by a component against the register and reports references whose
 * target cannot be resolved, or does not match the declared type, as errors. Components without
 * references give an empty array, and filter searches are not supported.
 */
namespace Cognex.Designer.IDE.Internal.Search;

using System;
using System.Collections.Generic;
using System.Composition;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Properties;

[Export(typeof(ISystemSearcher))]
internal class ReferenceSearcher : SystemSearcher<IApplicationComponent>
{
    private readonly IRegister _register;

    [ImportingConstructor]
    public ReferenceSearcher(IRegister register)
    {
        _register = register;
    }

    public override ErrorInformation[] FindErrors(IApplicationComponent component)
    {
        // Components that do not implement IReferencingComponent have nothing to check, so they
        // give an empty array rather than null.
        if (component is not IReferencingComponent referencingComponent)
        {
            return Array.Empty<ErrorInformation>();
        }

        var errors = new List<ErrorInformation>();

        foreach (var reference in referencingComponent.References)
        {
            // References left blank are treated as unset, not broken, so they produce no error.
            if (string.IsNullOrEmpty(reference.ReferencedItem))
            {
                continue;
            }

            // Any exception while resolving or checking a reference, including a null component
            // reaching GetType, is reported as a missing component, so each reference adds at most
            // one error.
            try
            {
                var referencedComponent = _register.GetComponent(reference.ReferencedItem);
                // A type mismatch adds an error but does not stop the loop, so every reference of
                // the component is still checked.
                if (!TypeHelper.IsSubType(referencedComponent.GetType(), reference.ReferencedType))
                {
                    errors.Add(new ErrorInformation(
                        Resources.ReferenceCategory,
                        string.Format(Resources.ReferencedComponent0IsNotOfTheCorrectType1, reference.ReferencedItem, reference.ReferencedType.FullName),
                        component.Handle.Name,
                        true));
                }
            }
            catch (Exception)
            {
                errors.Add(new ErrorInformation(
                    Resources.ReferenceCategory,
                    string.Format(Resources.ReferencedComponent0DoesNotExist, reference.ReferencedItem),
                    component.Handle.Name,
                    true));
            }
        }

        return errors.ToArray();
    }

    public override TagSearchReference[] FindWithFilter(IApplicationComponent component, Regex filter)
    {
        // The ReferenceSearcher does not support text or reference filter searches.
        return Array.Empty<TagSearchReference>();
    }
}
