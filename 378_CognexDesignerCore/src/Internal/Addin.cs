/*
 * Describes an add-in type known to the application. The constructor takes the layer, load order
 * and development-only flag from the caller. It asks ObjectExplorer for the type's name, category
 * and description, and snapshots the type's custom attributes, inherited ones included. The
 * getters expose these values, which stay fixed after construction, and CreateInstance asks
 * Host.Addins to build a component.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters;

namespace Cognex.Designer.Core.Internal
{
  public class Addin
  {
    private readonly ApplicationLayer _layer;
    private readonly string _category;
    private readonly string _description;
    private readonly bool _developmentOnly;
    private readonly string _fullName;
    private readonly double _loadOrder;
    private readonly string _name;
    private readonly Type _type;
    private Attribute[] attributes;

    /// <summary>
    /// Leaves every field at its default, so Attributes and the string properties are null,
    /// LoadOrder is 0 and DevelopmentModeOnly is false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Addin()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Addin(Type type, ApplicationLayer applicationServiceLayer, double loadOrder, bool developmentModeOnly)
    {
      this._layer = applicationServiceLayer;
      this._loadOrder = loadOrder;
      this._type = type;
      var componentData = ObjectExplorer.GetNameCategoryDescription(_type);
      this._name = componentData.Name;
      // Category is null when the type reports no category info.
      this._category = componentData.CategoryInfo?.Name;
      this._description = componentData.Description;
      this._developmentOnly = developmentModeOnly;
      this._fullName = type.FullName;
      // Runs last, after _type is set, since loadAttributes reads it.
      this.loadAttributes();
    }

    #region Internals

    #region Properties

    public ApplicationLayer ApplicationLayer
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return this._layer; }
    }

    public double LoadOrder { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._loadOrder; } }

    public Attribute[] Attributes { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.attributes; } }

    public string Category { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._category; } }

    public string Description { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._description; } }

    public bool DevelopmentModeOnly
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return this._developmentOnly; }
    }

    public string FullName { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._fullName; } }

    public string Name { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._name; } }

    public Type Type { [MethodImpl(MethodImplOptions.NoInlining)] get { return this._type; } }

    #endregion

    #region Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IApplicationComponent CreateInstance()
    {
                // Creates a component of this add-in's Type, passing an empty string and a null
                // owner.
                return Host.Addins
                    .CreateComponent<IApplicationComponent>(this.Type, string.Empty, (IApplicationComponent)null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public T CreateInstance<T>() where T : IApplicationComponent
    {
       // Unlike the overload above, it passes no Type to the generic CreateComponent, only an
       // empty string and a null owner.
       return Host.Addins.CreateComponent<T>(string.Empty, null);
    }

    #endregion

    #region (Not Public) Methods

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void loadAttributes()
    {
      var source = new List<Attribute>();
      // The true argument includes attributes inherited from base types. Each object is cast to
      // Attribute, and the array is built once and returned by every read of Attributes.
      foreach (var item in this._type.GetCustomAttributes(true))
      {
        source.Add((Attribute)item);
      }
      this.attributes = source.ToArray();
    }

    #endregion

    #endregion
  }
}
