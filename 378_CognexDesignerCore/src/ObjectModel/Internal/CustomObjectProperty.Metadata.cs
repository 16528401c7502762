namespace Cognex.Designer.Core.ObjectModel.Internal
{
    using Cognex.Designer.Core.Internal.Attributes;

    public sealed partial class CustomObjectProperty
    {
        /// <summary>
        /// Reads what the property's attributes say of it: its name, display name, category, order and
        /// description, whether it is editable ([Editable]), read-only (no public setter) and
        /// expandable into child properties ([Expandable]).
        /// </summary>
        private void LoadPropertyMetadata()
        {
            Name = propInfo.Name;
            ComponentData data = ObjectExplorer.GetNameCategoryDescription(propInfo);
            DisplayName = string.IsNullOrEmpty(data.Name) ? propInfo.Name : data.Name;
            CategoryInfo = data.CategoryInfo;
            Order = data.Order;
            Description = data.Description;
            IsReadOnly = propInfo.GetSetMethod() == null;
            IsEditable = !IsReadOnly && AttributeManager.GetAttribute<EditableAttribute>(propInfo)?.AllowEdit == true;
            IsExpandable = AttributeManager.GetAttribute<ExpandableAttribute>(propInfo) != null;
        }
    }
}
