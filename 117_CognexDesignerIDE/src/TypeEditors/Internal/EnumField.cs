/*
 * One enum member as listed by the enum editor: its display name, its value and an order number,
 * each held in a settable property.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
  internal class EnumField
  {
    private object value;
    private string name;
    private int order;

    public EnumField(string name, object value, int order)
    {
      this.Name = name;
      this.Value = value;
      this.Order = order;
    }

    public object Value
    {
      get => this.value;
      set => this.value = value;
    }

    public string Name
    {
      get => this.name;
      set => this.name = value;
    }

    public int Order
    {
      get => this.order;
      set => this.order = value;
    }
  }
}
