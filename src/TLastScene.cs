/// <summary>
/// Last scene, saved as JSON: the video flag and the stage id.
/// </summary>
public class TLastScene
{
    public bool IsVideo;
    public int StageID;

    public TLastScene(bool isVideo)
    {
        IsVideo = isVideo;
    }
}
