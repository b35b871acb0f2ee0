// Stand-in for Telerik Extensions for ASP.NET MVC, which no package registry here serves: only
// the members that this application calls.
using System.Collections;

namespace Telerik.Web.Mvc
{
    /// <summary>
    /// The rows that a grid action hands to GridActionAttribute.
    /// </summary>
    public class GridModel
    {
        public GridModel(IEnumerable data)
        {
            Data = data;
        }

        public IEnumerable Data { get; private set; }
    }
}
