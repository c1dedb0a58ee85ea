/*
 * Delegates mapping one input to a result, either object to object or TJson to TValue.
 */
namespace LitJson {

    internal delegate object ImporterFunc(object input);
    public delegate TValue ImporterFunc < TJson, TValue > (TJson input);
}
