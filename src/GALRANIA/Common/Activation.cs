using System;

namespace GALRANIA.Common
{
  /// <summary>
  /// The licence state of an export connector, as its stored activation gives it
  /// </summary>
  /// <remarks>
  /// Only an activation that the licence server confirmed counts. The server here is the stand-in of
  /// stubs/LicenseServer, which refuses every request, so no activation is ever confirmed or stored:
  /// every connector has no licence level and runs in the demonstration mode.
  /// </remarks>
  internal class Activation
  {
    internal enum Status { Demonstration, Production, Expired, Expiring }

    // Raised when an activation or a deactivation happens. The licence server refuses every request,
    // so none happens and nothing raises them here.
#pragma warning disable CS0067
    internal static event EventHandler Activated;
    internal static event EventHandler Deactivated;
#pragma warning restore CS0067

    // The licence level of no activation.
    private const int NoLevel = 0;

    /// <summary>
    /// The activation of the connector. None is stored for any connector, as the licence server
    /// confirms none.
    /// </summary>
    internal Activation(ExporterInfo exporter)
    {
    }

    /// <summary>
    /// The level of the confirmed activation of the connector: none, as no activation is confirmed
    /// </summary>
    internal int LicenseLevel
    {
      get { return NoLevel; }
    }

    /// <summary>
    /// The status of the connector at the level given. With no confirmed activation it is the
    /// demonstration mode, whatever the level.
    /// </summary>
    internal Status GetStatus(int level)
    {
      return Status.Demonstration;
    }

    /// <summary>
    /// The date the confirmed activation ends: none, as no activation is confirmed
    /// </summary>
    internal DateTime ExpirationDate
    {
      get { return DateTime.MinValue; }
    }
  }
}
