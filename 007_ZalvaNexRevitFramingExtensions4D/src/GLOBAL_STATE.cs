using CORE.GenericJsonRepository.Models.Enums;

namespace ZalvaNex.Revit.FramingExtensions4D
{
    /// <summary>
    /// What the running command works on: the host kind of the frame and whether it is the steel
    /// (metal framing) tool rather than the wood one. Each command sets these when it starts.
    /// </summary>
    public static class GLOBAL_STATE
    {
        public static FrameTypeEnum FRAME_HOST_TYPE = FrameTypeEnum.Wall;

        public static bool STEEL_TOOL;

        public static bool IsSteelTool()
        {
            return STEEL_TOOL;
        }

        public static bool IsRoof()
        {
            return FRAME_HOST_TYPE == FrameTypeEnum.Roof;
        }

        /// <summary>
        /// The localized name of the host kind, as it starts captions ("Wall Framing").
        /// </summary>
        public static string GetFrameHostString()
        {
            switch (FRAME_HOST_TYPE)
            {
                case FrameTypeEnum.Floor:
                    return Ac.Mui.Localization.GetString("globalCaptionFloor", "Floor");
                case FrameTypeEnum.Roof:
                    return Ac.Mui.Localization.GetString("globalCaptionRoof", "Roof");
                default:
                    return Ac.Mui.Localization.GetString("globalCaptionWall", "Wall");
            }
        }
    }
}
