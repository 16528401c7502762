namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// ITelvarenResource provides a URI-like API for accessing resources on the TELVAREN systems.
  /// 
  /// The name of the resource provides the address of the resource to be acted upon.  The operation is
  /// defined by the method, and the value represents the data needed to perform the operation.  If no
  /// data is needed, null may be passed.
  /// </summary>
  public interface ITelvarenResource
  {
    /// <summary>
    /// Get Method
    /// </summary>
    /// <param name="name">The name of the resource to get</param>
    /// <returns>The value of resource in a resource-specific representation</returns>
    object Get(string name);

    /// <summary>
    /// Put Method
    /// </summary>
    /// <param name="name">The name of the resource to set</param>
    /// <param name="value">The value of the resource to be set</param>
    /// <returns>void</returns>
    void Put(string name, object value);
    
    /// <summary>
    /// Post Method
    /// </summary>
    /// <param name="name">The name of the resource to set</param>
    /// <param name="value">The value of the resource to be set</param>
    /// <returns>A value of the resource that has been set</returns>
    object Post(string name, object value);

    /// <summary>
    /// Returns a child resource with the given name. 
    /// </summary>
    /// <param name="name">The name of the child( e.g., "Images")</param>
    ITelvarenResource Child(string name);

    /// <summary>
    /// Delete Method
    /// </summary>
    /// <param name="name">The name of the resource to be deleted</param>
    /// <returns>void</returns>
    void Delete(string name);

    /// <summary>
    /// Set an event handler for the named event
    /// </summary>
    /// <param name="eventName">The name of the event</param>
    /// <param name="handler">The event handler</param>
    void AddEventHandler(string eventName, TelvarenResourceEventHandler handler);

    /// <summary>
    /// Remove an event handler
    /// </summary>
    /// <param name="eventName">The event handler's event name</param>
    /// <param name="handler">The event handler</param>
    void RemoveEventHandler(string eventName, TelvarenResourceEventHandler handler);
  }
}
