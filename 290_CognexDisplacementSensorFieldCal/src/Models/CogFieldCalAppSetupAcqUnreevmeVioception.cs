namespace Cognex.DisplacementSensorFieldCalibrator.Models
{
    using System;

    /// <summary>
    /// The acquisition setup could not be resolved.
    /// </summary>
    public class CogFieldCalAppSetupAcqUnreevmeVioception : Exception
    {
    }
}
