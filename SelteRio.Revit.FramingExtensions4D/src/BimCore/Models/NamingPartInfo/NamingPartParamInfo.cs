namespace SelteRio.BimCore.Models.NamingPartInfo
{
    /// <summary>
    /// One part of a name: the value of the named parameter between a prefix and a suffix.
    /// </summary>
    public class NamingPartParamInfo
    {
        public string ParameterName { get; set; } = "";

        public string Prefix { get; set; } = "";

        public string Suffix { get; set; } = "";

        public override string ToString()
        {
            return Prefix + "<" + ParameterName + ">" + Suffix;
        }
    }
}
