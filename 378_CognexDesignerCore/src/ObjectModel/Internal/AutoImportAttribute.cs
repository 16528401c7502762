/*
 * Marks a class with a ConflictResolution value that is fixed by the constructor argument but can
 * later be changed through the settable property.
 */
using System;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    [AttributeUsage(AttributeTargets.Class)]
    public class AutoImportAttribute : Attribute
    {
        public AutoImportAttribute(Cognex.Designer.Core.ConflictResolution conflictResolution)
        {
            ConflictResolution = conflictResolution;
        }

        public Cognex.Designer.Core.ConflictResolution ConflictResolution { get; set; }
    }
}
