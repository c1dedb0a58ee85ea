namespace Elvilor.Collections
{
    /// <summary>
    /// An object an ObjectPool hands out again and again: OnRequest when it is handed out,
    /// OnRecycle when it goes back to the pool.
    /// </summary>
    public interface IReusable
    {
        void OnRequest();
        void OnRecycle();
    }
}
