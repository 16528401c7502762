/*
 * Adapts FirmwareFileViewModel's own ordering, equality and hashing to the comparer interfaces, so
 * sorts and hashed collections use its path identity and version order.
 */
namespace Cognex.Launcher.Controls.ViewModels
{
    using System;
    using System.Collections.Generic;

    public class FirmwareFileViewModelComparer : IEqualityComparer<FirmwareFileViewModel>, IComparer<FirmwareFileViewModel>
    {
        public int Compare(FirmwareFileViewModel x, FirmwareFileViewModel y)
        {
            // Calls into x, so x must not be null; the same holds for Equals.
            return x.CompareTo(y);
        }

        public bool Equals(FirmwareFileViewModel x, FirmwareFileViewModel y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(FirmwareFileViewModel obj)
        {
            return obj.GetHashCode();
        }
    }
}
