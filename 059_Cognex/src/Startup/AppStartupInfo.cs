/*
 * Exports one shared startup info whose constructor copies each entry of a static dictionary into
 * the inherited Options, storing values as strings.
 */
using System.Collections.Generic;

using Cognex.Explorer.Common.AppServices;
using Cognex.Designer.Core;
using Cognex.Designer.VisionPro.IDE;
using CORE = Cognex.Designer.Core;
using System.Composition;
using VPRO = Cognex.Designer.VisionPro;
using IDEI = Cognex.Designer.VisionPro.Implementation;
using Cognex.Designer.VisionPro.IDE.Internal;

namespace Startup
{
    [Export(typeof(IStartupInfo))]
    [Shared]
    class AppStartupInfo : IDEI.StartupInfo
    {
        /// <summary>
        /// Must be assigned before composition constructs this class, or the foreach throws.
        /// </summary>
        public static Dictionary<string, object> StartupOptions;

        public AppStartupInfo()
        {
            foreach (KeyValuePair<string, object> option in StartupOptions)
                Options.Add(option.Key, option.Value?.ToString());
        }
    }
}
