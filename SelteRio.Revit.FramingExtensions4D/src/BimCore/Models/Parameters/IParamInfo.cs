namespace SelteRio.BimCore.Models.Parameters
{
    /// <summary>
    /// A parameter that can be chosen in the settings, shown by its name.
    /// </summary>
    public interface IParamInfo
    {
        string Name { get; }
    }
}
