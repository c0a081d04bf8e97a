/// <summary>
/// The assassin's sniper bullet, three to a volley.
/// </summary>
public class SnipeX : CountedShot {
}
