namespace ZalvaNex.ElementExtentions.StorageClasses.CNC.DataClasses
{
    /// <summary>
    /// Kind of a machining command; the machine's own code for it is kept in CncCommandInfo.CommandCode.
    /// </summary>
    public enum CncCommand
    {
        Marking,
        Nailing,
        Trimming
    }
}
