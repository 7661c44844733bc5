using ZalvaNex.Revit.ReinforcementTools.Enums;

namespace ZalvaNex.Revit.ReinforcementTools.ReinforcementParameters
{
    /// <summary>
    /// A settings object that holds a bar type: the bars it belongs to, and whether its saved type
    /// is missing from the document, so that it will be reset.
    /// </summary>
    public interface IRebarBarType
    {
        OwnerProperty Owner { get; }

        bool IsRebarReset { get; }
    }
}
