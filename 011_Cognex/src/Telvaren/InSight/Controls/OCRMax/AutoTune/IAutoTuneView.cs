/*
 * Declares the two view contracts used by auto-tuning. IAutoTuneView shows message boxes and
 * screens that report back through a closed handler. It also exposes an image view, the graphics
 * drawn on it, the control size and the screen container. IOcrMaxAutoSegmentResultsView is itself
 * a screen that offers the chosen auto-segment result and raises an event when it closes.
 */
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.InSight.Controls.OCRMax.AutoTune
{
    using AutoSegmentResult = Cognex.InSight.Internal.SolmetorOcrMaxAutoTune.AutoSegmentResult;
    internal interface IAutoTuneView
    {
        void ShowMessageBox(string message, string query, MessageBoxButtons buttons, TelvarenScreenClosedHandler onMessageBoxComplete);
        void ShowScreen(ITelvarenScreen screen, TelvarenScreenClosedHandler onClosed);
        void CreateImageView();
        TelvarenImageView ImageView { get; }
        ITelvarenGraphic[] Graphics { get; set; }
        TelvarenVector2F ViewControlSize { get; }
        ITelvarenScreenContainer ScreenContainer { get; }
    }

    internal interface IOcrMaxAutoSegmentResultsView : ITelvarenScreen
    {
        AutoSegmentResult SelectedResult { get; }
        /// <summary>
        /// Has the shape of a completed-event handler, so it can be subscribed directly to an
        /// auto-segment operation's completion.
        /// </summary>
        void AutoTuneSegmentCompleted(object sender, TelvarenCompletedEventArgs e);
        event System.EventHandler ResultScreenClosed;
    }
}
