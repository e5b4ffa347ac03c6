/// <summary>
/// Reuses Menu's scene-loading and score-reset actions, adding no members.
/// </summary>
public class Credits : Menu
{
}
