/*
 * Works out the access allowed for a component named by a string. It intersects the access of each
 * reference to that component held by the registered referencing components, and it records which
 * application components hold those references.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.IDE.Internal
{
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;

    [Export(typeof(IComponentAccess))]
    [Shared]
    public class CheckAccess : IComponentAccess
    {
        private readonly IRegister mRegister;

        [ImportingConstructor]
        public CheckAccess(IRegister register)
        {
            this.mRegister = register;
        }

        public AllowedAccess GetAccess(string componentToFind, out List<Core.IApplicationComponent> referencedBy)
        {
            // Starts with every flag set, so if no reference matches, all access is allowed and
            // referencedBy stays empty.
            var referencedAccess = ~default(AllowedAccess);

            var components = this.mRegister.FindComponents(typeof(IReferencingComponent)).Cast<IReferencingComponent>();
            referencedBy = new List<Core.IApplicationComponent>();

            foreach (var reff in components)
            {
                foreach (var referencedComponent in reff.References.Where(p => (String)p.ReferencedItem == componentToFind))
                {
                    // Example: references granting flags 0b011 and 0b001 leave 0b001, so HasAccess
                    // for 0b010 returns false. A component that holds two matching references is
                    // added to referencedBy twice.
                    referencedAccess &= referencedComponent.GetAccess();
                    if (reff is Core.IApplicationComponent)
                    {
                        referencedBy.Add(reff as Core.IApplicationComponent);
                    }
                }
            }

            return referencedAccess;
        }

        public bool HasAccess(AllowedAccess accessLevel, string componentToFind, out List<Core.IApplicationComponent> referencedBy)
        {
            var access = this.GetAccess(componentToFind, out referencedBy);

            return access.HasFlag(accessLevel);
        }
    }
}
