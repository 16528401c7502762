/*
 * Startup hook: Initialize registers CustomStringConverter as the global TypeConverter for string
 * through TypeDescriptor, then registers a BlockContentFactory, always returning true.
 */
using System.ComponentModel;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Sequences;

namespace Cognex.Designer.Sequences.Internal
{
  internal class Initialization : IInitialization
  {
    public bool Initialize()
    {
      // Use our converter for strings over the default one.
      TypeDescriptor.AddAttributes(typeof(string), new[] { new TypeConverterAttribute(typeof(CustomStringConverter)) });

      ProjectContentFactories.RegisterFactory(new BlockContentFactory());

      return true;
    }
  }
}
