/*
 * Works out the access allowed to a named component by combining the access of every reference to
 * it, and collects the application components holding those references. Referencing components
 * come from the injected register. HasAccess calls GetAccess and tests the result for one
 * requested flag.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.IDE.Internal
{
    [Shared]
    [Export(typeof(IComponentAccess))]
    public class CheckAccess : IComponentAccess
    {
        private readonly IRegister accessRegister;

        [ImportingConstructor]
        public CheckAccess(IRegister register)
        {
            accessRegister = register;
        }

        public AllowedAccess GetAccess(string componentToFind, out List<IApplicationComponent> referencedBy)
        {
            // Starts with every bit set so each AND can only narrow it; with no matching reference
            // the result stays all bits set and HasAccess returns true for any level.
            var access = (AllowedAccess)(-1);
            IEnumerable<IReferencingComponent> components = accessRegister.FindComponents(typeof(IReferencingComponent)).Cast<IReferencingComponent>();
            referencedBy = new List<IApplicationComponent>();
            foreach (var component in components)
            {
                foreach (ReferencedComponent item in component.References.Where(p => p.ReferencedItem == componentToFind))
                {
                    // A component holding two matching references is added twice.
                    if (component is IApplicationComponent)
                    {
                        referencedBy.Add(component as IApplicationComponent);
                    }
                    // Keeps only flags shared by all matching references, so one reference
                    // granting fewer flags limits the whole result.
                    access = access & item.GetAccess();
                }
            }
            return access;
        }

        public bool HasAccess(AllowedAccess accessLevel, string componentToFind, out List<IApplicationComponent> referencedBy)
        {
            AllowedAccess access = GetAccess(componentToFind, out referencedBy);
            return access.HasFlag(accessLevel);
        }
    }
}
