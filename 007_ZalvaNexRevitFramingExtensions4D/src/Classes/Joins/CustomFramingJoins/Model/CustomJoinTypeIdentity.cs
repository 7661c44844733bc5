namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    /// <summary>
    /// Kind of a join by the number of members it connects: two (L) or three (T).
    /// </summary>
    public class CustomJoinTypeIdentity
    {
        public int ConnectedMembersCount { get; set; }

        public bool IsLikeT()
        {
            return ConnectedMembersCount >= 3;
        }
    }
}
