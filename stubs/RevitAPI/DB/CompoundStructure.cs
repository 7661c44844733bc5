// Stand-in for Revit's CompoundStructure (RevitAPI stub): the layers of a wall type from exterior to interior.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class CompoundStructure
    {
        public List<CompoundStructureLayer> Layers { get; } = new List<CompoundStructureLayer>();

        public IList<CompoundStructureLayer> GetLayers() => Layers;

        public double GetWidth() => Layers.Sum(l => l.Width);

        public int GetFirstCoreLayerIndex() => System.Math.Max(0, Layers.FindIndex(l => l.Function == MaterialFunctionAssignment.Structure));
    }
}
