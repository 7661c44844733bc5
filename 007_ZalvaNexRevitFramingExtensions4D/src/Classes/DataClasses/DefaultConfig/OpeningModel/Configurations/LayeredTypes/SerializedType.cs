using Autodesk.Revit.DB;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes
{
    /// <summary>
    /// A Revit type as a configuration keeps it: by name and unique id, so it is found again in
    /// another document. A type equals another of the same unique id and shows its name, so a
    /// settings combo box finds the saved type among the document's choices.
    /// </summary>
    public class SerializedType
    {
        public SerializedType()
        {
        }

        public SerializedType(ElementType type)
        {
            TypeName = type.Name;
            TypeUID = type.UniqueId;
            TypeFamilyName = type.FamilyName;
        }

        public string TypeName { get; set; }

        public string TypeUID { get; set; }

        public string TypeFamilyName { get; set; }

        public double Width { get; set; }

        public double Depth { get; set; }

        public override bool Equals(object obj)
        {
            return obj is SerializedType other && other.TypeUID == TypeUID;
        }

        public override int GetHashCode()
        {
            return TypeUID?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return TypeName;
        }

        public CommonTypeInfoBase ToCommonTypeInfoBase()
        {
            return new CommonTypeInfoBase { TypeName = TypeName, TypeFamilyName = TypeFamilyName, TypeUID = TypeUID, Width = Width, Depth = Depth };
        }
    }
}
