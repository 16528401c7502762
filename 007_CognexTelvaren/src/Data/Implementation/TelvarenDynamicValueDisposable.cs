using System;


namespace Cognex.Telvaren.Data.Implementation
{
/// <summary>
/// Stores a Dynamic Value that triggers an event when Disposed
/// </summary>
/// <typeparam name="T">Type of Data being Stored</typeparam>
public class TelvarenDynamicValueDisposable<T> : TelvarenDynamicValue<T>, ITelvarenDynamicValueDisposable<T>
{
    /// <summary>
    /// Defines the method called when the TelvarenDynamicValueDisposable is Disposed
    /// </summary>
    public delegate void Disposer();

    /// <summary>
    /// Instantiates a new TelvarenDynamicValueDispoable with Name, Value, and delegate that will
    /// be called when instance is Disposed
    /// </summary>
    /// <param name="browseName">The Bowse Name of the value to be stored</param>
    /// <param name="initialValue">The Initial Value of the data to be stored</param>
    /// <param name="disposer">delegate called when this value is Disposed</param>
    public TelvarenDynamicValueDisposable(string browseName, T initialValue, Disposer disposer)
        : base(browseName, initialValue)
    {
        // The disposer is checked here so that Dispose never has to test it; a null delegate fails
        // at construction rather than later.
        if(disposer == null)
        {
            throw new ArgumentNullException("disposer");
        }

        _disposer = disposer;
    }

    /// <summary>
    /// Disposes this Instance and calls the disposer delegate
    /// </summary>
    public void Dispose()
    {
        // Each call runs the delegate again, since nothing records that this instance was already
        // disposed.
        _disposer();
    }

    #region Private Data

    private readonly Disposer _disposer;
    #endregion
}

}
