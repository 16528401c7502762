/*
 * Names a category with a numeric order and makes it sortable and comparable. A lower Order comes
 * first, and equal orders fall back to an ordinal name comparison. Equality and hashing use the
 * same two values, and a plain string converts to a category of order 0.
 */
using System;

namespace Cognex.Designer.Core
{
  public class CategoryInfo : IComparable, IComparable<CategoryInfo>
  {
    private readonly string mName;
    private readonly int mOrder;

    public CategoryInfo(string name, int order)
    {
      this.mName = name;
      this.mOrder = order;
    }

    public string Name => this.mName;

    public int Order => this.mOrder;

    public int CompareTo(object obj) => this.CompareTo(obj as CategoryInfo);

    public int CompareTo(CategoryInfo other)
    {
      // The same instance compares equal without looking at its fields.
      if ((object) other == (object) this)
        return 0;
      if (this.Order < other.Order)
        return -1;
      // Order decides first: ("B",1) sorts before ("A",2). Only equal orders compare names by
      // ordinal, so ("A",0) comes before ("B",0).
      return this.Order > other.Order ? 1 : string.CompareOrdinal(this.Name, other.Name);
    }

    public override bool Equals(object obj) => this.Equals(obj as CategoryInfo);

    public override int GetHashCode() => this.Name.GetHashCode() ^ this.Order.GetHashCode();

    public static implicit operator CategoryInfo(string name) => new CategoryInfo(name, 0);

    public static bool operator ==(CategoryInfo left, CategoryInfo right)
    {
      if ((object) left == (object) right)
        return true;
      // Two distinct instances are equal only when both are non-null and their name and order
      // match.
      return (object) left != null && (object) right != null && left.Equals(right);
    }

    public static bool operator !=(CategoryInfo left, CategoryInfo right) => !(left == right);

    /// <summary>
    /// The names must match case-sensitively by ordinal, so "a" and "A" are different categories.
    /// </summary>
    protected bool Equals(CategoryInfo other) => (object) other != null && string.Equals(this.Name, other.Name, StringComparison.Ordinal) && this.Order == other.Order;
  }
}
