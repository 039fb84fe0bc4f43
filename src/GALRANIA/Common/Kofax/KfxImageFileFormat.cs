namespace GALRANIA.Common.Kofax
{
  /// <summary>
  /// An image file format of the host, by the host's number; lists show its display name
  /// </summary>
  public class KfxImageFileFormat
  {
    public KfxImageFileFormat(int imageFormat, string name)
    {
      ImageFormat = imageFormat;
      Name = name;
    }

    public int ImageFormat { get; private set; }

    public string Name { get; private set; }

    public override string ToString()
    {
      return Name;
    }
  }
}
