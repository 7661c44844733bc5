/*
 * Resets the framing of user-selected walls to defaults: it gathers the selected hosts and frames,
 * rebuilds both global material caches if anything was picked, then passes the selection to the
 * default-framing utility.
 */
using ZalvaNex.Revit.FramingExtensions4D.Classes.Actions;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.Util;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Framing.FramingServices;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Selection;
using Autodesk.Revit.UI;
using System.Linq;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes
{
    public class DefaultFrameSettignsApplyer
    {
        private UIDocument _uiDoc;
        public DefaultFrameSettignsApplyer(UIDocument uiDoc)
        {
            _uiDoc = uiDoc;
        }
        public Result ChangeWallFramingToDefault()
        {
            // Empty filter, with every optional selection control hidden.
            var selectedFramedWalls = FramedHostObjectSelectionManager
                .GetHostsAndFramesFromStudOrHost(_uiDoc.Document, _uiDoc, filter: "",
                studSelectBoxVisible: false, isWallSelectButtonVisible: false, isFloorSelectBtnVisible: false,
                isSelectAllumberWallsVisible: false, showSetByUser: false);
            // Caches are rebuilt only for a non-empty selection, but the reset call below still
            // runs on an empty one and its Result is returned unchanged.
            if (selectedFramedWalls.Any())
            {
                GLOBAL_SETTINGS.GlobalBeamsCache = DefaultSettingsUtilities.InitMaterialClassTypes(_uiDoc.Document, transparent: true, isBeamCache: true);
                // Same call as above, with isBeamCache false.
                GLOBAL_SETTINGS.GlobalDetailsStatic = DefaultSettingsUtilities.InitMaterialClassTypes(_uiDoc.Document, transparent: true, isBeamCache: false);
            }
            return FrameDefaultUtilities.ChangeWallFramingToDefault(selectedFramedWalls, _uiDoc, FrameActionUtils.FrameHostStructureChanged);
        }
    }
}
