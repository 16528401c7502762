using System;

namespace Cognex.Designer.HMI.Internal.Runtime
{
  /// <summary>
  /// Used to package a code execution delegate in an object
  /// </summary>
  internal class UIOperation
  {
    #region Private Fields 

    private readonly object[] parameters;
    private readonly Delegate del;

    #endregion

    #region Public Methods

    /// <summary>
    /// Package a delegate with an arg list
    /// </summary>
    public UIOperation(Delegate operation, object[] args)
    {
      del = operation;
      parameters = args;
    }

    /// <summary>
    /// Execute the operation
    /// </summary>
    public void Execute()
    {
      // DynamicInvoke needs the arguments to match the delegate's parameters in count and type.
      // Exceptions from the target arrive wrapped in a TargetInvocationException.
      del.DynamicInvoke(parameters);
    }

    #endregion
  }
}
