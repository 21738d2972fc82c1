/// <summary>
/// Hides BadWaypoints' RaiseEvent with a public method that only calls the base one.
/// </summary>
public class CargoTrigger : BadWaypoints
{
    public new void RaiseEvent()
    {
        base.RaiseEvent();
    }
}
