using System;
using System.Reflection;
using System.Runtime.Serialization;
using Cognex.Explorer.InSight.JobView;
using Xunit;

namespace Tests.JobView
{
    // Part 108: the focus slider of the job view, which sends lens positions to the camera at most once
    // per 200 ms.
    public class FocusMetricControlTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        [Fact]
        public void ASlideHeldBackAgainOnATickStaysPending()
        {
            // The control's designer resources are not in the sources, so it is made without its constructor,
            // with only the slider and the camera model that the timer tick reads.
            Type type = typeof(FocusMetricControl);
            object control = FormatterServices.GetUninitializedObject(type);
            GC.SuppressFinalize(control);
            type.GetField("trackPosition", Any).SetValue(control, new Cognex.InSight.Controls.UI.TrackBar { Maximum = 100f, Value = 50f });
            type.GetField("mModel", Any).SetValue(control, FormatterServices.GetUninitializedObject(type.GetNestedType("FocusModel", Any)));
            type.GetField("mLastTimeSentFocusPosition", Any).SetValue(control, (long)Environment.TickCount);
            type.GetField("mMoveFocusToTrackPositionPending", Any).SetValue(control, true);

            // The previous send was just now, so this tick holds the move back once more.
            type.GetMethod("mTrackPositionPacingTimer_Tick", Any).Invoke(control, new object[] { null, EventArgs.Empty });

            Assert.True((bool)type.GetField("mMoveFocusToTrackPositionPending", Any).GetValue(control));
        }
    }
}
