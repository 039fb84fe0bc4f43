// Stands in for the maker's licence server, which confirms activation codes and which can't be had
// here. This stand-in confirms nothing: it refuses every request, whatever the code, and gives the
// reason of the refusal.

namespace LicenseServer
{
  /// <summary>
  /// The licence server stand-in: refuses every activation request
  /// </summary>
  public class ActivationServer
  {
    /// <summary>
    /// Submits an activation code and gives the reason the server refuses it
    /// </summary>
    public string Activate(string activationCode)
    {
      return "The activation code was refused: the licence server can't be reached, so no activation "
             + "can be confirmed.";
    }
  }
}
