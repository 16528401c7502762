/*
 * A plain mutable record describing a component: its display name, category, category type,
 * description and type. Each property only stores and returns its field with no checks, so any
 * value, null included, is kept as given.
 */
using System;

namespace Cognex.Designer.Core
{
  public class ComponentMetadata
  {
    private string m_category;
    private string m_categoryType;
    private string m_description;
    private string m_displayName;
    private Type m_type;

    public string DisplayName
    {
      get => this.m_displayName;
      set => this.m_displayName = value;
    }

    public string Category
    {
      get => this.m_category;
      set => this.m_category = value;
    }

    public string Description
    {
      get => this.m_description;
      set => this.m_description = value;
    }

    public Type Type
    {
      get => this.m_type;
      set => this.m_type = value;
    }

    public string CategoryType
    {
      get => this.m_categoryType;
      set => this.m_categoryType = value;
    }
  }
}
