namespace Cognex.Designer.InSight.Multicam
{
    /// <summary>
    /// The settings a property wrapper is built from (DesignerProperty, PropertyWrapper): caption,
    /// editor, order, range, editor options, value, read-only flag and tag.
    /// </summary>
    public class SimplePropertyDescriptor<T>
    {
        public string Category { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string EditorType { get; set; }
        public int Order { get; set; }
        public T Minimum { get; set; }
        public T Maximum { get; set; }
        public object[] Options { get; set; }
        public T Val { get; set; }
        public bool ReadOnly { get; set; }
        public object Tag { get; set; }
    }
}
