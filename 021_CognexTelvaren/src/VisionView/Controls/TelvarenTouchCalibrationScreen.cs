/*
 * Shows one button covering nearly the whole screen, and a press anywhere on it runs btnOk_Click,
 * which closes the screen with an Ok result.
 */
using System;
using Cognex.Telvaren.Controls;

namespace Cognex.Telvaren.VisionView.Controls
{
    partial class TelvarenTouchCalibrationScreen : TelvarenScreen
    {
        /// <summary>
        /// Constructs a <see cref="TelvarenTouchCalibrationScreen"/>.
        /// </summary>
        public TelvarenTouchCalibrationScreen()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close(Cognex.Telvaren.UserInterface.TelvarenDialogResult.Ok);
        }
    }
}
