/*
 * Edits a signal line's pulse length in milliseconds: the constructor copies it from the model,
 * and SaveSettings, run by the base OK command, writes it and the LED setting back.
 */
using Cognex.Designer.InSight.IO.Configuration;

namespace Cognex.Designer.InSight.IO.IDE.DiscreteIOSettings.ViewModels
{
    public class SignalDetailsViewModel : ReadLedViewModel
    {

        public InSightIOLineSignalDetails Model { get; }
        public int PulseLength { get; set; }
        public SignalDetailsViewModel(InSightIOLineSignalDetails model, DIOLineViewModel lineViewModel) : base(lineViewModel)
        {
            Model = model;
            PulseLength = model.PulseLengthMs;
        }

        protected override void SaveSettings()
        {
            Model.PulseLengthMs = PulseLength;
            LineViewModel.LedConfiguration = LedConfiguration;
        }
    }
}
