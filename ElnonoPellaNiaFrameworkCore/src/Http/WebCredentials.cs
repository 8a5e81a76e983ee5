/*
 * Holds a username, password and domain as plain settable strings.
 */
namespace Elnono.PellaNia.Framework.Core.Http {
  public class WebCredentials {
    public string Username { get; set; }

    public string Password { get; set; }
    public string Domain { get; set; }
  }
}
