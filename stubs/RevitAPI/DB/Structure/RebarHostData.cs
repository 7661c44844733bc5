// Stand-in for Revit's RebarHostData (RevitAPI stub): the bars hosted by an element.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB.Structure
{
    public class RebarHostData
    {
        private readonly Element _host;

        private RebarHostData(Element host)
        {
            _host = host;
        }

        public static RebarHostData GetRebarHostData(Element host) => new RebarHostData(host);

        public IList<Rebar> GetRebarsInHost() =>
            _host.Document.Elements.OfType<Rebar>().Where(r => r.HostId == _host.Id).ToList();
    }
}
