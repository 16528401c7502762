/*
 * Extends the state control with a settable sensor device and a SensorChanged event.
 */
using System;
using Cognex.Explorer;
using Cognex.InSight.Controls.Display.EZBuilder;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public interface IEasyBuilderSensorControl : IEasyBuilderStateControl
    {
        ISolmetorDevice Sensor { get; set; }
        event EventHandler SensorChanged;
    }
}
