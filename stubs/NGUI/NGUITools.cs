// Stand-in for the UI toolkit's helper class: the volume of its interface sounds.
public static class NGUITools
{
    public static float soundVolume = 1f;
}
