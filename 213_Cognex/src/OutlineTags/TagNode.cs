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

        public Type GetDataType()
        {
            return dataType;
        }

        public void SetDataType(Type value)
        {
            dataType = value;
        }

        public bool IsLeftOut()
        {
            return isLeftOut;
        }

        public void SetIsLeftOut(bool value)
        {
            isLeftOut = value;
        }

        public bool IsReadOnly()
        {
            return isReadOnly;
        }

        public void SetIsReadOnly(bool value)
        {
            isReadOnly = value;
        }
    }
}
