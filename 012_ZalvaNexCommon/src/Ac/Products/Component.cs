using System.Collections.Generic;

namespace Ac.Products
{
    /// <summary>
    /// A product component and its key/value parameters.
    /// </summary>
    public class Component
    {
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();
    }
}
