/*
 * Makes the object a repository returns when loading finds none.
 */
namespace SelteRio.Repository.Data.Factory.Interfaces
{
    public interface IFactory<T>
    {
        T Construct();
    }
}
