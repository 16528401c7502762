using System;

namespace Cognex.Designer.Core
{
    public enum RuntimeMode
    {
        Manual,
        Automatic,

        // Other names of the two modes, as the designer's host start-up (part 223), its start page (133), HMI controls,
        // web services and the host's shutdown name them: designing or editing is the stopped mode, running the started one.
        Design = Manual,
        Edit = Manual,
        Designer = Manual,
        Run = Automatic,
        Runtime = Automatic,
        Deploy = Automatic,
        Running = Automatic,
        Stopped = Manual,
        Online = Automatic,
        Stop = Manual,
        Started = Automatic,
        // the IDE's test mode runs the project as the runtime does (part 133's test mode controller)
        TestHost = Automatic,
    }
}
