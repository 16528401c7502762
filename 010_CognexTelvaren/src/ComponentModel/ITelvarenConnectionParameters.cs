/*
 * Connection input: a read-only address with a settable username and password.
 */
namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenConnectionParameters
  {
    string Address { get; }
    string Username { get; set; }
    string Password { get; set; }
  }
}
