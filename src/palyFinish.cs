/// <summary>
/// Any void method with no parameters can be assigned to this delegate type.
/// </summary>
public delegate void palyFinish();
