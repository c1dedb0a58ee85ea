/// <summary>
/// A user's gender (Data_User.gender). No value is named anywhere in the code, so none is listed
/// here; the field keeps the default 0.
/// </summary>
public enum GENDER
{
}
