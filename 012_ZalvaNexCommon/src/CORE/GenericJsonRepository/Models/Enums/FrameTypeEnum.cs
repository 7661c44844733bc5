namespace CORE.GenericJsonRepository.Models.Enums
{
    /// <summary>
    /// The kind of host a frame is made for; a wall is the default.
    /// </summary>
    public enum FrameTypeEnum
    {
        Wall,
        Floor,
        Roof
    }
}
