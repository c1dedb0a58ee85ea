/// <summary>
/// 加载状态 (ScrollTrigger): stop while pressed, begin once released.
/// </summary>
public enum Loading_status
{
    stop,
    begin,
}
