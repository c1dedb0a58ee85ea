/*
 * Delegates taking a value and a JsonWriter, in an internal object form and a public generic form.
 */
namespace LitJson {

    internal delegate void ExporterFunc (object obj, JsonWriter writer);
    public delegate void ExporterFunc < T > (T obj, JsonWriter writer);
}
