/*
 * Registers this InSight plug-in's parts when it is loaded. The constructor reads a configuration
 * flag that may turn on socket debugging info. It then maps short type names to concrete types,
 * registers the copied-cell data type as a template and registers the channels of four trace
 * classes. Initialize runs through the interface on an instance that already exists, so all of
 * that has been done by then. It adds a validator for links between two Image pins.
 */
using Cognex.Telvaren.Diagnostics;
using Cognex.Configuration;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.InSight.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Explorer.Diagnostics;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Debugging.Internal;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight.Internal.Init
{
  public class Initialization : IInitialization
  {
    bool IInitialization.Initialize()
    {
      // Links whose source and target are both Image are checked by the cross-camera image
      // validator.
      SequenceLinkValidator.Instance.RegisterValidator(typeof(Image), typeof(Image), ImagePinValidator.CrossCameraImageValidator);
      // The method has no failure path and always reports success.
      return true;
    }

    public Initialization()
    {
      // The flag defaults to false, so debugging info is installed only when the key is present
      // and set to true.
      if (AppConfiguration.GetOrDefault<bool>("InSightExplorer/EnableCogDebuggingInfo", false))
        CogSocketDebuggingInfo.Install();
      // Each short name resolves to its Solmetor type, so these names must match what serialized data
      // uses.
      SystemTypeResolver.Add("CogCameraInfo", typeof(SolmetorCogCameraInfo));
      SystemTypeResolver.Add("CogAcqInfo", typeof(SolmetorCogAcqInfo));
      SystemTypeResolver.Add("CogImage", typeof(SolmetorCogImage));
      SystemTypeResolver.Add("CogRegion", typeof(SolmetorCogRegion));
      SystemTypeResolver.Add("CogImageLayer", typeof(SolmetorCogImageLayer));
      SystemTypeResolver.Add("CogSvgLayer", typeof(SolmetorCogSvgLayer));
      SystemTypeResolver.Add("CogViewPort", typeof(SolmetorCogViewPort));
      SystemTypeResolver.Add("CogViewRecord", typeof(SolmetorCogViewRecord));
      SystemTypeResolver.Add("CopiedCellData", typeof(DisplayCellTemplateController.CopiedCellData));
      // Pasted cell data is tied to the display cell template type, matching the short name
      // registered just above.
      TemplateRegister.RegisterTemplateType(typeof (DisplayCellTemplateController.CopiedCellData), DisplayCellTemplateController.CellTemplateType);
      // Each call registers the channels declared on one trace class.
      TelvarenTraceSystem.RegisterChannels(typeof (TelvarenTrace));
      TelvarenTraceSystem.RegisterChannels(typeof (TracePlugIn));
      TelvarenTraceSystem.RegisterChannels(typeof (SolmetorTrace));
      TelvarenTraceSystem.RegisterChannels(typeof (SolmetorTraceSDK));
    }
  }
}
