using UnityEngine;
/*unity 官方VUfroia -unityjar 扩展包中的类 DefaultInitializationErrorHandl*/
using Vuforia;

/// <summary>
/// Empty Start in a subclass of Vuforia's DefaultInitializationErrorHandler.
/// </summary>
public class SKYDefaultInitializationErrorHandler : DefaultInitializationErrorHandler
{
    void Start () 
    {
    }
}
