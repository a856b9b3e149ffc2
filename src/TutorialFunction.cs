public class TutorialFunction
{
    public static TutorialFunction Get { get; } = new TutorialFunction();

    public bool IsTutorial
    {
        get { return UITutorial.Visible; }
    }
}
