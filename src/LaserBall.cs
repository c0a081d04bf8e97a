/// <summary>
/// The love ranger's laser ball, one to a shot or three in fever.
/// </summary>
public class LaserBall : CountedShot {
}
