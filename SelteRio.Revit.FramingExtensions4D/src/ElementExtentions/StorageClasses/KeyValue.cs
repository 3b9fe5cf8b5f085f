namespace SelteRio.ElementExtentions.StorageClasses
{
    /// <summary>
    /// A key/value setting stored on an element; the in-build code only hands it on.
    /// </summary>
    public class KeyValue
    {
    }
}
