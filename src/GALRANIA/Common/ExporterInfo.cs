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
    }

    public string Id { get; private set; }

    public string Label { get; private set; }
  }
}
