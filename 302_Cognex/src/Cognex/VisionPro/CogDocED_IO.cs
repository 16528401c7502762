using Cognex.VisionPro.Implementation.Internal;

using System;

namespace Cognex.VisionPro
{
    // COGDOC:  Delegate CogHighToLowEventHandler
    /// <include file='CognexCore.merged.xml' path='//delegate[@name="CogHighToLowEventHandler"]/summary/node()' />
    [CogDocSummary("Represents the method that will handle the HighToLow event of a CogInputLine.  The method must have the same parameters as this delegate.")]
    [CogDocParam("e", "An instance of CogInputLineEventArgs containing the data for this event.")]
    [CogDocParam("sender", "The source of the event.")]
    public delegate void CogHighToLowEventHandler(Object sender, CogInputLineEventArgs e);
}
