/// <summary>
/// Callback types with zero to six typed arguments.
/// </summary>
public delegate void Callback();
/// <summary>
/// Each generic form is a separate delegate type by arity, so a handler must match the exact count
/// and order of type arguments; a Callback&lt;int&gt; cannot be passed where a Callback&lt;int,
/// int&gt; is expected.
/// </summary>
public delegate void Callback < T > (T arg1);
public delegate void Callback < T, U > (T arg1, U arg2);
public delegate void Callback < T, U, V > (T arg1, U arg2, V arg3);
public delegate void Callback < T, U, V, W > (T arg1, U arg2, V arg3, W arg4);
public delegate void Callback < T, U, V, W, X > (T arg1, U arg2, V arg3, W arg4, X arg5);
public delegate void Callback < T, U, V, W, X, Y > (T arg1, U arg2, V arg3, W arg4, X arg5, Y arg6);
