/*
 * A Web HMI data change script item built on DataChangeScriptItem and registered under the type
 * name "WebHMIDataChangeScriptItem". One constructor passes a register to the base with null as
 * the first argument, and the other leaves the base defaults. It replaces the low-priority tag
 * value handler and offers small static helpers for the current service locator and constant
 * booleans.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Remote;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.ServiceLocator;
using Microsoft.CSharp.RuntimeBinder;
using System.Composition;
using System.Runtime.CompilerServices;
using System.Security.Principal;

#nullable enable
namespace Cognex.Designer.WebHMI.Controls.Scripts
{
  [TypeName("WebHMIDataChangeScriptItem")]
  public class WebHMIDataChangeScriptItem : DataChangeScriptItem
  {
    public WebHMIDataChangeScriptItem()
    {
    }

    /// <summary>An item whose tag is looked up in the given register (the explorer's data change node makes it).</summary>
    public WebHMIDataChangeScriptItem(IRegister register)
      : base(null, register)
    {
    }

    /// <summary>
    /// The body is empty and does not call the base method, so low-priority value changes from the
    /// tag proxy trigger nothing in this type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnTagProxyLowPriorityValueChanged(object sender, ValueChangedEventArgs e)
    {
    }

    /// <summary>
    /// Returns Locator.Current typed as object, so callers get the locator without a static type;
    /// NoInlining keeps it a real call the JIT does not inline.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCurrentLocator() => (object) Locator.Current;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ReturnTrue() => true;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ReturnFalse() => false;
  }
}
