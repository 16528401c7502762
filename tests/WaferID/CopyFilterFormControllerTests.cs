using System;
using System.Threading;
using System.Windows.Forms;
using Cognex.InSight.WaferID.WaferIDControl.Communication;
using Cognex.InSight.WaferID.WaferIDControl.UI;
using Xunit;

namespace Tests.WaferID
{
    // The wafer-ID editor's copy filter dialog (part 023's CopyFilterFormController), shown over a sensor connection.
    [Collection("Windows")]
    public class CopyFilterFormControllerTests
    {
        [Fact]
        public void TheSensorChangingStateCancelsTheOpenDialog()
        {
            bool closedByTest = false;
            CopyFilterData copied = null;
            Exception error = null;
            var ui = new Thread(() =>
            {
                try
                {
                    using (var form = new CopyFilterForm())
                    using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                    {
                        var sensor = new SensorConnection(null);
                        var controller = new CopyFilterFormController(sensor, form, new[] { "First", "Second" }, 0);
                        int ticks = 0;
                        timer.Tick += (s, e) =>
                        {
                            ticks++;
                            if (ticks == 1)
                            {
                                // The connection reports a state change, as when the sensor drops.
                                sensor.inSight_StateChanged(sensor, null);
                            }
                            else if (ticks == 25 && form.Visible)
                            {
                                closedByTest = true;
                                form.DialogResult = DialogResult.Cancel;
                            }
                        };
                        form.Shown += (s, e) => timer.Start();
                        copied = controller.CopyFilters(null);
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            Assert.True(ui.Join(30000), "the dialog did not close");
            Assert.Null(error);
            Assert.False(closedByTest, "the dialog stayed open after the state change");
            Assert.Null(copied);
        }
    }
}
