using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Cognex.Designer.Filmstrip.IDE.Properties
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  [DebuggerNonUserCode]
  internal class Resources
  {
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
      CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.MjhV78fzeudoJ();
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (Resources.resourceManager == null)
          Resources.resourceManager = new ResourceManager("Cognex.Designer.Filmstrip.IDE.Properties.Resources", typeof (Resources).Assembly);
        return Resources.resourceManager;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get
      {
        return Resources.resourceCulture;
      }
      set
      {
        Resources.resourceCulture = value;
      }
    }

    /// <summary>The name of the folder, under the public user data folder, that holds the playback plug-ins.</summary>
    internal static string PluginFolderName
    {
      get
      {
        return Resources.ResourceManager.GetString("PluginFolderName", Resources.resourceCulture);
      }
    }

    internal static string Filmstrip_Status_AssignedTo
    {
      get
      {
        return (string) Resources.GetResourceString(Resources.ResourceManager, Resources.DecodeString(1134), Resources.resourceCulture);
      }
    }

    internal static string Filmstrip_Status_NoAcq
    {
      get
      {
        return (string) Resources.GetResourceString(Resources.GetResourceManager(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(1192), Resources.resourceCulture);
      }
    }

    internal static string Filmstrip_Status_NoDevice
    {
      get
      {
        return (string) Resources.GetResourceString(Resources.ResourceManager, Resources.DecodeString(1240), Resources.resourceCulture);
      }
    }

    internal static string Filmstrip_Status_NoFolder
    {
      get
      {
        return (string) Resources.GetResourceString(Resources.ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(1294), Resources.resourceCulture);
      }
    }

    internal static string Filmstrip_Status_NoTask
    {
      get
      {
        return (string) Resources.GetResourceString(Resources.GetResourceManager(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(1348), Resources.resourceCulture);
      }
    }

    internal static string Playback
    {
      get
      {
        return Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(760), Resources.resourceCulture);
      }
    }

    internal static object DecodeString(int id)
    {
      return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(id);
    }

    internal static object GetResourceString(object manager, object name, object culture)
    {
      return ((ResourceManager) manager).GetString((string) name, (CultureInfo) culture);
    }

    internal static object GetResourceManager()
    {
      return Resources.ResourceManager;
    }
  }
}
