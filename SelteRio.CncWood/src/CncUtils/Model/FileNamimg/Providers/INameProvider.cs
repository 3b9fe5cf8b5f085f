namespace SelteRio.CncUtils.Model.FileNamimg.Providers
{
    /// <summary>
    /// Gives the name of an item, e.g. the part of a file name taken from an element.
    /// </summary>
    public interface INameProvider<T>
    {
        string Provide(T item);
    }
}
