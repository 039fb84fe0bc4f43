namespace GALRANIA.Common
{
  /// <summary>
  /// Evaluates the subject template: the values go in as they are
  /// </summary>
  internal class EvaluateSubject : EvaluateText
  {
    internal static readonly EvaluateSubject Instance = new EvaluateSubject();

    protected override string Value(string value)
    {
      return value;
    }

    protected override void CheckText(string text)
    {
      // Any text can stand in a subject.
    }
  }
}
