namespace Cognex.VisionPro
{
    /// <summary>
    /// Handles CogElectricProvider.AddingElectric; setting Cancel keeps the control from being made electric.
    /// </summary>
    public delegate void CogAddElectricCancelEventHandler(object sender, CogAddElectricCancelEventArgs e);

    /// <summary>
    /// Handles CogElectricProvider.AddedElectric.
    /// </summary>
    public delegate void CogAddElectricEventHandler(object sender, CogAddElectricEventArgs e);

    /// <summary>
    /// Handles CogElectricProvider.RemovingElectric; setting Cancel keeps the control electric.
    /// </summary>
    public delegate void CogRemoveElectricCancelEventHandler(object sender, CogRemoveElectricCancelEventArgs e);

    /// <summary>
    /// Handles CogElectricProvider.RemovedElectric.
    /// </summary>
    public delegate void CogRemoveElectricEventHandler(object sender, CogRemoveElectricEventArgs e);
}
