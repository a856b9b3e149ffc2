/// <summary>
/// Declares no members, so it behaves just as UIDragDropContainer does.
/// </summary>
public class UIDragDropContainerRoundAndRound : UIDragDropContainer
{
}
