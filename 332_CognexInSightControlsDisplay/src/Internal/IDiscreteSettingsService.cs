/*
 * Joins the input and output service contracts so one object handles every line, and adds a
 * direction setter and an icon lookup for each line index.
 */
using Cognex.InSight;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Sensor;
using System.Drawing;


namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IDiscreteSettingsService : IDiscreteInputService, IDiscreteOutputService
    {
        void SetDirection(int index, SolmetorDioLineDirection direction);
        Image GetIcon(int index);
    }
}
