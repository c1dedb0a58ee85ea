namespace Elvilor.Engine
{
    /// <summary>
    /// Callbacks that return a value; the first type argument is the return type.
    /// </summary>
    public delegate R Callback_R<R>();
    public delegate R Callback_R<R, T>(T arg1);
    public delegate R Callback_R<R, T, U>(T arg1, U arg2);
    public delegate R Callback_R<R, T, U, V>(T arg1, U arg2, V arg3);
}
