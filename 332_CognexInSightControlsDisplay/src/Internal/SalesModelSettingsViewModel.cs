using System;
using System.Linq;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The sales model settings: the models the sensor offers, the one it runs now, and the choice
    /// made in the dialog. Apply sends a changed choice to the sensor, which takes it on restart.
    /// </summary>
    internal class SalesModelSettingsViewModel
    {
        private readonly SolmetorLegacyModelConfig mModelConfig;
        private readonly SolmetorModelConfigItem mCurrentModel;

        public SalesModelSettingsViewModel(SolmetorLegacyModelConfig modelConfig)
        {
            mModelConfig = modelConfig;
            Models = modelConfig.Available.ToArray();
            mCurrentModel = modelConfig.GetCurrent(Models);
            SelectedModel = mCurrentModel;
            IsEditable = modelConfig.IsSalesModel && modelConfig.IsEditable && Models.Length > 0;
        }

        /// <summary>The models the sensor can be configured as.</summary>
        public SolmetorModelConfigItem[] Models { get; }

        /// <summary>False when the sensor is no sales model or its model can't be changed.</summary>
        public bool IsEditable { get; }

        public SolmetorModelConfigItem SelectedModel { get; set; }

        /// <summary>Set once Apply has sent another model to the sensor.</summary>
        public bool SensorRestartRequired { get; private set; }

        /// <summary>The text a model is listed with: its name and resolution.</summary>
        public static string GetText(SolmetorModelConfigItem item)
        {
            string resolution = item.GetResolutionText();
            return string.IsNullOrEmpty(resolution) ? item.Model : string.Format("{0} - {1}", item.Model, resolution);
        }

        public void Apply()
        {
            if (IsEditable && SelectedModel != null && !SelectedModel.Equals(mCurrentModel))
            {
                mModelConfig.UpdateModelConfig(SelectedModel);
                SensorRestartRequired = true;
            }
        }
    }
}
