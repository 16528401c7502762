namespace Cognex.Designer.HMI.Internal
{
  using System.Collections.ObjectModel;
  using System.Reflection;
  using System.Windows;

  /// <summary>
  /// Represents a named font weight as defined in <see cref="FontWeights"/>.
  /// </summary>
  class NamedFontWeight
  {
    private readonly FontWeight fontWeight;
    private readonly string name;

    /// <summary>
    /// Initializes a new instance of the <see cref="NamedFontWeight"/> class.
    /// </summary>
    /// <param name="name">The name of the property.</param>
    /// <param name="fontWeight">The font weight referenced by the property.</param>
    public NamedFontWeight(string name, FontWeight fontWeight)
    {
      this.name = name;
      this.fontWeight = fontWeight;
    }

    /// <summary>
    /// Gets the font weight.
    /// </summary>
    /// <value>The font weight.</value>
    public FontWeight FontWeight
    {
      get { return this.fontWeight; }
    }

    /// <summary>
    /// Gets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name
    {
      get { return this.name; }
    }
  }

  /// <summary>
  /// Represents a list of named font weights as defined in <see cref="FontWeights"/>.
  /// </summary>
  class NamedFontWeightList : ObservableCollection<NamedFontWeight>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NamedFontWeightList"/> class.
    /// </summary>
    public NamedFontWeightList()
    {
      // FontWeights exposes only static FontWeight properties. That is why GetValue(null, null)
      // and the cast succeed. Reflection does not guarantee the order of the list.
      var properties = typeof(FontWeights).GetProperties();
      foreach (PropertyInfo p in properties)
      {
        // Several names share one weight, such as Normal and Regular. The list therefore holds
        // duplicate weights under different names.
        this.Add(new NamedFontWeight(p.Name, (FontWeight)p.GetValue(null, null)));
      }
    }
  }
}
