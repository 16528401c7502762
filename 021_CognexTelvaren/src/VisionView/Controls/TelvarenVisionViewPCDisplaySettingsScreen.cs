/*
 * Connects this screen's controls to the screen-mode presenter from the platform services. The
 * selector and demo note follow the change-screen-mode command, OK and Cancel run the apply and
 * cancel commands, and the selector starts at the current mode. OnPropertyChanged sets the
 * selector from the presenter's mode again.
 */
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.VisionView.Controls.Properties;
using Cognex.VisionView.Platform;
using Cognex.Telvaren.ComponentModel;
using System.ComponentModel;

namespace Cognex.Telvaren.VisionView.Controls
{
	public partial class TelvarenVisionViewPCDisplaySettingsScreen : TelvarenScreen
	{
		public TelvarenVisionViewPCDisplaySettingsScreen()
		{
			// This must run first, because the presenters below take the controls it creates.
			InitializeComponent();

		    var _screenModePresenter = TelvarenPlatformServices.GetService<ITelvarenScreenModePresenter>();

			_selectorPresenter = new TelvarenSelectorPresenter(selScreenMode, _screenModePresenter.ChangeScreenModeCommand);
            _demoLabelPresenter = new TelvarenControlPresenter(lblDemoNote, _screenModePresenter.ChangeScreenModeCommand);
            // The demo note is hidden whenever the change-screen-mode command is disabled.
            _demoLabelPresenter.HiddenWhenDisabled = true;

            _closePresenter = new TelvarenOKCancelPresenter(this, btnOk, btnCancel,
                                                       _screenModePresenter.ApplyScreenSettingsCommand, _screenModePresenter.CancelScreenSettingsCommand);

            // The mode is cast to int to match the selector choices' values of 0, 1 and 2.
            selScreenMode.SelectedValue = (int) _screenModePresenter.ScreenMode;

			_alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, grpSettings);
		}

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The presenter is fetched from the services again here, since the constructor keeps
            // it only in a local.
            var _screenModePresenter = TelvarenPlatformServices.GetService<ITelvarenScreenModePresenter>();
            selScreenMode.SelectedValue = (int)_screenModePresenter.ScreenMode;
        }
	}
}
