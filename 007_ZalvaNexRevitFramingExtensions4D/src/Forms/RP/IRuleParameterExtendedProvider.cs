using ZalvaNex.Revit.FramingExtensions4D.Classes.Mark;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.RP
{
    /// <summary>
    /// A tab of rule parameters inside a settings tree node, made for one kind of member.
    /// </summary>
    public interface IRuleParameterExtendedProvider
    {
        string TAG { get; }

        string DisplayName { get; set; }

        string GroupName { get; }

        StudType StudsType { get; }
    }
}
