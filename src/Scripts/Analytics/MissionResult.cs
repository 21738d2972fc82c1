/// <summary>
/// Gives the outcome of a mission that is sent with a mission analytics event.
/// </summary>
public enum MissionResult
{
    Failed,
    Succeeded
}
