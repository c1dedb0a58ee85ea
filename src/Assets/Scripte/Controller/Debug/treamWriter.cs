/*
 * Declares an empty internal class with no members or behaviour.
 */
namespace Assets.Scripte.Controller.Debug
{
    internal class treamWriter
    {
    }
}
