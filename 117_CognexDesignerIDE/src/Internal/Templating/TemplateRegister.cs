/*
 * Keeps a static map from types to template types, plus a public read-only observable list of
 * template types that holds All, Invalid and each template type passed to RegisterTemplateType.
 * GetTemplateType checks the map for the exact type first and then for a registered base type.
 * Reset empties the map and restores the list to just All and Invalid. GetSingleImportTarget picks
 * the one container marked for automatic import that can hold a given type.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;

#endregion //Using directives

namespace Cognex.Designer.IDE.Internal.Templating
{
  public abstract class TemplateRegister
  {
    private static readonly Dictionary<Type, TemplateType> _templateTypeMap = new Dictionary<Type, TemplateType>();

    public static ReadOnlyObservableCollection<TemplateType> TemplateTypeList { get; private set; }
    private static readonly ObservableCollection<TemplateType> s_templateTypeList;

    static TemplateRegister()
    {
      s_templateTypeList = new ObservableCollection<TemplateType>();
      s_templateTypeList.Add(TemplateType.All);
      s_templateTypeList.Add(TemplateType.Invalid);

      // The wrapper is over s_templateTypeList, so later additions and Reset reach anyone
      // observing TemplateTypeList.
      TemplateTypeList = new ReadOnlyObservableCollection<TemplateType>(s_templateTypeList);
    }

    #region Public Methods

    public static IProjectComponentContainer GetSingleImportTarget(string importObjectTypeId)
    {
      return GetSingleImportTarget(SystemTypeResolver.TypeFromName(importObjectTypeId));
    }

    public static IProjectComponentContainer GetSingleImportTarget(Type importObjectType)
    {
      if (importObjectType == null)
      {
        return null;
      }
      var automapTargets = Host.Register.FindComponents(typeof (IProjectComponentContainer))
                               .OfType<IProjectComponentContainer>().Where(c => c.CanContain(importObjectType, null))
                               .Where(t => AttributeManager.GetAttribute<AutoImportAttribute>(t.GetType(), true) != null).ToArray();
      // Returns null when no container qualifies or when more than one does.
      if (automapTargets.Length != 1)
      {
        return null;
      }
      return automapTargets.First();
    }

    public static TemplateType GetTemplateType(Type type)
    {
      if (_templateTypeMap.ContainsKey(type))
      {
        return _templateTypeMap[type];
      }
      // For the subtype fallback, the first matching key in dictionary enumeration order wins.
      foreach (var registeredType in _templateTypeMap.Keys)
      {
        if (type.IsSubType(registeredType))
        {
          return _templateTypeMap[registeredType];
        }
      }

      return TemplateType.Invalid;
    }

    public static void RegisterTemplateType(Type type, TemplateType templateType)
    {
      // A second type may map to a template type that is already registered; AddTemplateType then
      // skips adding it to the list again.
      if (_templateTypeMap.ContainsKey(type))
      {
        throw new Exception("A launch page for the type " + type.Name + " is already registered as " + _templateTypeMap[type]);
      }
      _templateTypeMap.Add(type, templateType);

      AddTemplateType(templateType);
    }

    public static void Reset()
    {
      _templateTypeMap.Clear();
      // Like the static constructor, this re-adds All and Invalid without sorting.
      s_templateTypeList.Clear();
      s_templateTypeList.Add(TemplateType.All);
      s_templateTypeList.Add(TemplateType.Invalid);
    }

    #endregion //Public Methods

    private static void AddTemplateType(TemplateType templateType)
    {
      string typeName = templateType.ToString();
      string otherName = null;

      if (s_templateTypeList.Contains(templateType))
      {
        return;
      }

      for (int i = 0; i < s_templateTypeList.Count; i++)
      {
        TemplateType templateTypeB = s_templateTypeList[i];

        otherName = templateTypeB.ToString();

        // New entries go before the first existing entry whose name sorts after theirs. Example:
        // with [All, Invalid], "Camera" sorts after "All" and before "Invalid", so it goes in at
        // index 1.
        if (string.CompareOrdinal(typeName, otherName) < 0)
        {
          s_templateTypeList.Insert(i, templateType);

          return;
        }
      }
      // Appended when no existing name sorts after it.
      s_templateTypeList.Insert(s_templateTypeList.Count, templateType);
    }
  }
}
