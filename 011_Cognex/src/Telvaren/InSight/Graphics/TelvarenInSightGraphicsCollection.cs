/*
 * A graphic collection that holds at most one graphic per cell location. It also keeps the
 * locations in the order they were added. AddGraphic ignores null graphics and locations already
 * present. Clear empties both the location list and the graphics list.
 */
using System;
using System.Collections.Generic;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.InSight;

namespace Cognex.Telvaren.InSight.Graphics
{
  internal class TelvarenInSightGraphicsCollection : TelvarenGraphicCollection
  {
    readonly List<SolmetorCellLocation> _graphicLocations = new List<SolmetorCellLocation>();

    public TelvarenInSightGraphicsCollection() : base(null, null)
    {

    }

    public void AddGraphic(ITelvarenGraphic graphic, SolmetorCellLocation location)
    {
      if (graphic == null || _graphicLocations.Contains(location))
        return;

      // The location is recorded before the graphic is added through the collection interface.
      _graphicLocations.Add(location);
      ((ITelvarenGraphicCollection)this).Add(graphic);
    }

    public SolmetorCellLocation[] Locations
    {
      get
      { 
        return _graphicLocations.ToArray(); 
      }
    }

    public void Clear()
    {
      _graphicLocations.Clear();
      GraphicsList.Clear();
    }
  }
}
