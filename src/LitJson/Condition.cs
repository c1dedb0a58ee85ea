/*
 * An internal LitJson enum of five conditions, from InArray at 0 to Value at 4.
 */
namespace LitJson {

    internal enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
