namespace SelteRio.Repository.Repositories.Interfaces
{
    /// <summary>
    /// Loads and saves one settings object.
    /// </summary>
    public interface IRepository<T>
    {
        T Load();

        void Save(T item);
    }
}
