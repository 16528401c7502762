/*
 * A component list that raises paired events before and after each insertion and removal. It adds
 * lookup by browse name, an IndexOf that takes any object, a Select by browse path and type that
 * returns another list, and a bulk AddRange.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.ComponentModel
{

  public delegate void TelvarenComponentListEventHandler(object sender, TelvarenComponentListEventArgs e);

  public interface ITelvarenComponentList : IList<ITelvarenComponent>
  {
    event TelvarenComponentListEventHandler Inserting;
    event TelvarenComponentListEventHandler Inserted;

    event TelvarenComponentListEventHandler Removing;
    event TelvarenComponentListEventHandler Removed;

    ITelvarenComponent this[string browseName] { get; }

    /// <summary>
    /// Takes object so a caller can search without first casting to ITelvarenComponent.
    /// </summary>
    int IndexOf(object item);
    
    ITelvarenComponentList Select(string browsePath, Type componentType);
    
    /// <summary>
    /// Hidden from COM because its parameter is a generic IEnumerable, which COM cannot describe.
    /// </summary>
    [ComVisible(false)]
    void AddRange(IEnumerable<ITelvarenComponent> list);
  }

}
