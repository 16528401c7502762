/*
 * Exposes a ControlContext for a TModel that implements INotifyPropertyChanged and a TControl
 * control.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.Controls.DataBinding
{
    public interface IControlContextReference<TModel, TControl>
        where TModel : class, INotifyPropertyChanged
        where TControl : Control
    {
        ControlContext<TModel, TControl> Context { get; }
    }
}
