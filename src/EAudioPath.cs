/// <summary>
/// E audio path.
/// </summary>
public class EAudioPath
{
    /// <summary>
    /// The UI.
    /// </summary>
    public const string UI = "UI/";

    /// <summary>
    /// The hop to it.
    /// </summary>
    public const string HopToIt = "HopToIt/";

    /// <summary>
    /// Subfolder under the HopToIt path, so its prefix must stay equal to HopToIt's value; changing
    /// one without the other splits the two. Like the other entries it ends with a slash, so a file
    /// name can be appended directly.
    /// </summary>
    public const string HopToIt_Count = "HopToIt/quack_count/";


    /// <summary>
    /// The which fish.
    /// </summary>
    public const string WhichFish = "WhichFish/";

    /// <summary>
    /// The house haunt.
    /// </summary>
    public const string HouseHount = "HouseHunt/";


    /// <summary>
    /// The quack snacks.
    /// </summary>
    public const string QuackSnacks = "QuackSnacks/";

    /// <summary>
    /// The night light.
    /// </summary>
    public const string NightLight = "NightLight/";

    /// <summary>
    /// The round and round.
    /// </summary>
    public const string RoundAndRound = "RoundAndRound/";

    /// <summary>
    /// The shadow shapes.
    /// </summary>
    public const string ShadowShapes = "ShadowShapes/";

    /// <summary>
    /// The sounds like fun.
    /// </summary>
    public const string SoundsLikeFun = "SoundsLikeFun/";

    /// <summary>
    /// The paint splat.
    /// </summary>
    public const string PaintSplat = "PaintSplat/";

    /// <summary>
    /// The fish swish.
    /// </summary>
    public const string FishSwish = "FishSwish/";

    /// <summary>
    /// The quacks apples.
    /// </summary>
    public const string QuacksApples = "QuacksApples/";

    /// <summary>
    /// The memory game.
    /// </summary>
    public const string MemoryGame = "MemoryGame/";

    /// <summary>
    /// The puzzle game.
    /// </summary>
    public const string PuzzleGame = "PuzzleGame/";

    /// <summary>
    /// The tutorial.
    /// </summary>
    public const string Tutorial = "Tutorial/";
}
