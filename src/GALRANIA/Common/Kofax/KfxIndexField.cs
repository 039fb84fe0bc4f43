namespace GALRANIA.Common.Kofax
{
  /// <summary>
  /// An index field of the batch class; lists show it by its name
  /// </summary>
  public class KfxIndexField
  {
    public KfxIndexField(string name)
    {
      Name = name;
    }

    public string Name { get; private set; }

    public override string ToString()
    {
      return Name;
    }
  }
}
