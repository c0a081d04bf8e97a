/// <summary>
/// Marks the developer backdoor of the OG technology kit.
/// </summary>
public interface IOGBackdoor
{
}
