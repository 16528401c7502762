/*
 * Mirrors a Windows Forms list control's data binding members: selected value, data source, value
 * member and display member. It adds a hex visibility switch and selection clearing.
 */
namespace Cognex.InSight.Controls.Display.Protocols.Internal
{
    using System;

    public interface IPortNumberFormatView
    {
        object SelectedValue { get; set; }

        object DataSource { get; set; }

        string ValueMember { get; set; }

        string DisplayMember { get; set; }

        event EventHandler SelectedValueChanged;

        bool HexVisible { set; }

        void ClearSelection();
    }
}
