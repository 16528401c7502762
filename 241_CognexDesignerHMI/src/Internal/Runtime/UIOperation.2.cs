using System;

#nullable disable
namespace Cognex.Designer.HMI.Internal.Runtime;

/// <summary>A UI operation object that can be passed to the UIManager.</summary>
internal class UIOperation
{
  private readonly object[] _args;
  private readonly Delegate _operation;

  /// <summary>Constructor.</summary>
  public UIOperation(Delegate operation, object[] args)
  {
    this._operation = operation;
    this._args = args;
  }

  /// <summary>
  /// Executes operation object is used to manipulate the UI (by passing it to the UIManager).
  /// </summary>
  public void Execute() => this._operation.DynamicInvoke(this._args);
}
