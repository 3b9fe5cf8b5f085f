using System.Collections.Generic;

namespace Ac.Products
{
    /// <summary>
    /// A product component and its key/value parameters (such as "AppGuid").
    /// </summary>
    public class Component
    {
        public List<ComponentParameter> Parameters { get; } = new List<ComponentParameter>();
    }

    public class ComponentParameter
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
