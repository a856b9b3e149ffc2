/// <summary>
/// Reports tutorial mode, which is true whenever UITutorial is visible.
/// </summary>
public class TutorialFunction : ClassSingleton<TutorialFunction>
{
    public bool IsTutorial
    {
        get { return UITutorial.Visible; }
    }
}
