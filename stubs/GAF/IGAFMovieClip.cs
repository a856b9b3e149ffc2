// Stand-in for the Flash-animation player's clip interface: names the sequence a clip plays.
namespace GAFInternal.Core
{
    public interface IGAFMovieClip
    {
        uint getCurrentSequenceIndex();

        string sequenceIndexToName(uint index);
    }
}
