namespace SelteRio.Common.Ordering
{
    /// <summary>
    /// One rule the user can choose to order items by, known by its guid and shown by its name.
    /// </summary>
    public interface IOrderBy<T>
    {
        string Guid { get; }

        string Name { get; }
    }
}
