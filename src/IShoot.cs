/// <summary>
/// Contract for objects that start and stop firing on request.
/// </summary>
public interface IShoot
{
    void OnStartFire();
    void OnStopFire();
}
