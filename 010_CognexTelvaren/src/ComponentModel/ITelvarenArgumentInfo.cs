using System;

namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// Describes one entry of ITelvarenComponentClassInfo.CreationArguments.
  /// </summary>
  public interface ITelvarenArgumentInfo : ITelvarenNamedItem
  {
    Type ArgumentType
    {
      get;
    }

    object DefaultValue
    {
      get;
    }

    bool IsOptional
    {
      get;
    }
  }

}
