/*
 * Stores dialog state per dialog type and per language of the current thread's culture, keyed by
 * both. Data exposes the entries for XML serialization, leaving out empty states, and its setter
 * rebuilds the dictionary from a stored array. StateData carries the type name, the language and
 * the state, and converts the state's Properties to and from Property elements. Keys are computed
 * from the culture at each call, so state stored under one culture is not found under another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

using Cognex.Extensions;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.Explorer
{
  public class DialogStateCache : IDialogStateCache
  {
    private readonly Dictionary<string, StateData> mCacheData;

    public DialogStateCache()
    {
      this.mCacheData = new Dictionary<string, StateData>();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public StateData[] Data
    {
      // Only entries whose State is not empty are returned, in dictionary enumeration order.
      get { return this.mCacheData.Where(kvp => !kvp.Value.State.IsEmpty).Select(kvp => kvp.Value).ToArray(); }
      set
      {
        this.mCacheData.Clear();
        foreach (StateData data in value.OrEmpty())
        {
          // Entries that map to the same key overwrite earlier ones, so the last one wins.
          this.mCacheData[this.CalculateKey(data.Name, data.Language)] = data;
        }
      }
    }

    void IDialogStateCache.PutState(Type forType, DialogState state)
    {
      StateData data = new StateData(forType.FullName, System.Threading.Thread.CurrentThread.CurrentCulture.ThreeLetterISOLanguageName, state);
      this.mCacheData[this.CalculateKey(data.Name, data.Language)] = data;
    }

    DialogState IDialogStateCache.RetrieveState(Type forType)
    {
      string key = this.CalculateKey(forType);
      StateData data;
      if (!this.mCacheData.TryGetValue(key, out data))
      {
        // A type with no stored state for the current language yields null.
        return null;
      }
      return data.State;
    }

    void IDialogStateCache.RemoveState(Type forType)
    {
      this.mCacheData.Remove(this.CalculateKey(forType));
    }

    void IDialogStateCache.ClearAllState()
    {
      this.mCacheData.Clear();
    }

    private string CalculateKey(Type forType)
    {
      return this.CalculateKey(forType.FullName, System.Threading.Thread.CurrentThread.CurrentCulture.ThreeLetterISOLanguageName);
    }

    private string CalculateKey(string name, string language)
    {
      // For example, language "eng" and name "A.B" produce the key "eng^^^A.B".
      return language + "^^^" + name;
    }

    public class StateData
    {
      public StateData()
      {
        this.State = new DialogState();
      }

      public StateData(string name, string language, DialogState state)
      {
        this.Name = name;
        this.Language = language;
        this.State = state ?? new DialogState();
      }

      [XmlAttribute]
      public string Name { get; set; }

      [XmlAttribute]
      public string Language { get; set; }

      [XmlAnyElement]
      public XmlElement[] SettingsElements
      {
        get
        {
          // Returning null makes the serializer write no child elements for an empty state.
          if (this.State.Properties.Count == 0)
          {
            return null;
          }
          
          var doc = new XmlDocument();
          return this.State.Properties.Select(entry =>
          {
            var element = doc.CreateElement("Property");
            element.InnerText = entry.Value;
            XmlAttribute nameAttribute = doc.CreateAttribute("name");
            nameAttribute.Value = entry.Key;
            element.Attributes.Append(nameAttribute);
            return element;
          }).ToArray();
        }
        set
        {
          this.State.Properties.Clear();
          foreach (var element in value.OrEmpty())
          {
            try
            {
              // An element without a name attribute throws here and is skipped; repeated names
              // keep the last value.
              this.State.Properties[element.Attributes["name"].Value] = element.InnerText;
            }
            catch
            { }
          }
        }
      }

      /// <summary>
      /// Excluded from the XML; SettingsElements carries its contents instead.
      /// </summary>
      [XmlIgnore]
      public DialogState State { get; private set; }
    }
  }
}
