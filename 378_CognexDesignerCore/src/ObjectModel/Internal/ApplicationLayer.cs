using System;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    public enum ApplicationLayer
    {
        None,
        Core,
        CoreService,
        Service,
        Services,
        Default,
        Application,
        Level,
        Utility,
        Framework,
        Base,
        Platform,
        Runtime,
        Component,
        ApplicationBase,
        Plugins,
        Common,
        Interface,
        Implementation,
        System,
        Operation,
        EnvironmentBase,
        DesignerBase,
        Extension,
        Project,
        UI,
        WatchList,
        Document,
        Source,
    }
}
