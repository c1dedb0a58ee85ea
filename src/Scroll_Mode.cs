/// <summary>
/// How MSGiad lays out its items: the world list or the comment list.
/// </summary>
public enum Scroll_Mode
{
    world_Scroll,
    comment_Scroll,
}
