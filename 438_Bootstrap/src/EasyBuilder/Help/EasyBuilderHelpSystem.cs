/*
 * Builds the help system that MEF exports as IHelpSystem. The constructor calls Initialize, then
 * reads the startup arguments to choose the help base directory, then maps each app-step help key
 * to a topic path under TopicsDirectory. Every mapping is added only after the base path has been
 * set.
 */
using System.Composition;
using System.IO;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Documentation;
using Cognex.InSight.IDE.Common;
using Cognex.InSight.EasyBuilder.ViewModels.Framework;
using Cognex.ServiceLocator;

namespace EasyBuilder.Help
{
    [Export(typeof(IHelpSystem))]
    class EasyBuilderHelpSystem : Cognex.InSight.IDE.Common.HelpSystem
    {
        /// <summary>
        /// Topic keys are copied from AppStepHelpTopics once per instance and used as
        /// ContentMappings keys.
        /// </summary>
        private readonly string ImageHelpTopicKey;
        private readonly string ModelHelpTopicKey;
        private readonly string CommunicationHelpTopicKey;
        private readonly string InputOutputHelpTopicKey;
        private readonly string HmiHelpTopicKey;
        private readonly string _baseDir;

        public EasyBuilderHelpSystem()
        {
            ImageHelpTopicKey = AppStepHelpTopics.Image;
            ModelHelpTopicKey = AppStepHelpTopics.Inspect;
            CommunicationHelpTopicKey = AppStepHelpTopics.Communication;
            InputOutputHelpTopicKey = AppStepHelpTopics.InputOutput;
            HmiHelpTopicKey = AppStepHelpTopics.Hmi;
            // This is the default base directory. The alternate branch appends to it rather than
            // replacing it.
            _baseDir = @".\Help\8500\Liger";
            Initialize();

            // InSightStartupArgs must be registered with Locator, with CogNamerDevice set, before
            // this constructor runs.
            var args = Locator.Current.GetInstance<InSightStartupArgs>();
            var targetDeviceType = args.CogNamerDevice.Type;
            var modelNumber = args.CogNamerDevice.ModelNumber;
            // SimN devices, or any model number containing "8522", take the nested path
            // ".\Help\8500\Liger\help\8500\Foveon". ModelNumber must not be null here.
            if (targetDeviceType == CogNamerNetworkDeviceType.SimN || modelNumber.Contains("8522"))
            {
                SetHelpFileBasePath(_baseDir + @"\help\8500\Foveon");
                // Both branches add the same Image mapping; only the base path differs. Replace
                // turns backslashes into forward slashes.
                ContentMappings.Add(ImageHelpTopicKey, Path.Combine(TopicsDirectory, @"InSight EasyBuilder Help\topics\Camera\Camera_icf").Replace('\\', '/'));
            }
            else
            {
                SetHelpFileBasePath(_baseDir);
                ContentMappings.Add(ImageHelpTopicKey, Path.Combine(TopicsDirectory, @"InSight EasyBuilder Help\topics\Camera\Camera_icf").Replace('\\', '/'));
            }

            // This entry uses the literal key "Hmi" rather than a field, and points at a single
            // file instead of a topics folder.
            ContentMappings.Add("Hmi", Path.Combine(TopicsDirectory, @"LigerHmi.icf").Replace('\\', '/'));
            ContentMappings.Add(ModelHelpTopicKey, Path.Combine(TopicsDirectory, @"InSight EasyBuilder Help\topics\Model\InspectFailCan_icf").Replace('\\', '/'));
            ContentMappings.Add(CommunicationHelpTopicKey, Path.Combine(TopicsDirectory, @"InSight EasyBuilder Help\topics\Communication\Communication_icf").Replace('\\', '/'));
            ContentMappings.Add(InputOutputHelpTopicKey, Path.Combine(TopicsDirectory, @"InSight EasyBuilder Help\topics\IO\IO_icf").Replace('\\', '/'));
            ContentMappings.Add(HmiHelpTopicKey, Path.Combine(TopicsDirectory, @"InSight EasyBuilder Help\topics\HMI\HMI_icf").Replace('\\', '/'));
        }
    }
}
