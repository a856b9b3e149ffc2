using System.Collections.Generic;

/// <summary>
/// The player's record as the game's server sends it.
/// </summary>
public class TGameRecord
{
    public Dictionary<int, TStageRecord> Stages = new Dictionary<int, TStageRecord>();
    public Dictionary<int, object> Videos = new Dictionary<int, object>();
    public int Gold;
    public int Silver;
    public int AddSilver;
    public TNotice Notice = new TNotice();

    public bool CheckStageOpen(int stageId)
    {
        return Stages.ContainsKey(stageId) && Stages[stageId].Open;
    }
}
