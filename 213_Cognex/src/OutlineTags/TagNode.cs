using System;

using OutlineNodes;

namespace OutlineTags
{
    /// <summary>
    /// A tag of the outline: its data type, whether it is left out of the written outline, and
    /// whether it is read-only.
    /// </summary>
    internal class TagNode : SymbolNode
    {
        private Type dataType;
        private bool isLeftOut;
        private bool isReadOnly;

        public Type ixKx4Q5y6e()
        {
            return dataType;
        }

        public void pG8xRSNUnU(Type value)
        {
            dataType = value;
        }

        public bool Qv3xivkpvE()
        {
            return isLeftOut;
        }

        public void c8QxMxJ9Qj(bool value)
        {
            isLeftOut = value;
        }

        public bool TStxh0F5Q3()
        {
            return isReadOnly;
        }

        public void Cy5xUxnKOV(bool value)
        {
            isReadOnly = value;
        }
    }
}
