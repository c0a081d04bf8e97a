/// <summary>
/// The reaper's bullet, five to a burst or fifteen in fever.
/// </summary>
public class ReaperBullet : CountedShot {
}
