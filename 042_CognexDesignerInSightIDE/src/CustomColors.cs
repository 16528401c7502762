/*
 * Holds the name, color and float triples the picker sorts by float.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Cognex.Designer.InSight.IDE
{
  internal class CustomColors
  {
    public List<Tuple<string, Color, float>> SelectableColors { get; set; }
  }
}
