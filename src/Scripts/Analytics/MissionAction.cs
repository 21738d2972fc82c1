/// <summary>
/// Tells an analytics mission event whether a mission has started or ended.
/// </summary>
public enum MissionAction
{
    Started,
    Ended
}
