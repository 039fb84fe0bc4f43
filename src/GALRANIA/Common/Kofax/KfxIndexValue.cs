namespace GALRANIA.Common.Kofax
{
  /// <summary>
  /// The value of one index field of a document
  /// </summary>
  public class KfxIndexValue
  {
    public KfxIndexValue(string name, string value)
    {
      Name = name;
      Value = value;
    }

    public string Name { get; private set; }

    public string Value { get; private set; }
  }
}
