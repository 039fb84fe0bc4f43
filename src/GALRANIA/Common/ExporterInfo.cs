namespace GALRANIA.Common
{
  /// <summary>
  /// Identifies an export connector: Id keys its saved settings and folders, Label is shown to the user
  /// </summary>
  public class ExporterInfo
  {
    public ExporterInfo(string id, string label)
    {
      Id = id;
      Label = label;
      Current = this;
    }

    public string Id { get; private set; }

    public string Label { get; private set; }

    /// <summary>
    /// The connector of this assembly (the one made last), for the helpers that are not handed it:
    /// the log and the settings' caller key
    /// </summary>
    internal static ExporterInfo Current { get; private set; }
  }
}
