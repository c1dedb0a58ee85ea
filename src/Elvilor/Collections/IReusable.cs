namespace Elvilor.Collections
{
    /// <summary>
    /// An object an ObjectPool hands out again and again: OnRequest when it is handed out,
    /// OnRecycle when it goes back to the pool, OnDestroy when it is let go for good.
    /// </summary>
    public interface IReusable
    {
        void OnRequest();
        void OnRecycle();
        void OnDestroy();
    }
}
