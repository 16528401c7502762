namespace Cognex.Telvaren.Data
{
  public interface ITelvarenTagContainer
  {
    /// <summary>
    /// Keys are objects, so any reference can serve as a private key.
    /// </summary>
    object GetTag(object key);
    void SetTag(object key, object value);
  }
}
