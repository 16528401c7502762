using System;

namespace Cognex.Designer.Core.ObjectModel
{
    public partial class NotifyProperty
    {
        /// <summary>
        /// A property without validation or change callback; it starts without a local value, so it
        /// reads its default (its design value in design mode).
        /// </summary>
        public NotifyProperty(string name, Type dataType, object defaultValue, object designValue)
        {
            mName = name;
            mDataType = dataType;
            mDefaultValue = defaultValue;
            mDesignValue = designValue;
        }
    }
}
