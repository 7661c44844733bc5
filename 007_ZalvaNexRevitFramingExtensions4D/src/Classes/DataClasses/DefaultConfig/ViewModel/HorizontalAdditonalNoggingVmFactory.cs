/*
 * Builds the view model for a horizontal additional nogging block from the element settings, the
 * frame, the Revit document and an event aggregator. It first makes a HorAdditionalElementVM from
 * the settings and frame, then wraps it in a NoggingBlockVm of stud type Nogging and nogging type
 * HorizontalAdditional, which uses the block settings.
 */
using ZalvaNex.Repository.Filter;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.AdditionalElement;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel.Noggings;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.FramingElements;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.InputForms.ViewModel;
using ZalvaNex.Revit.FramingExtensions4D.Classes.Mark;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel
{
    public static class HorizontalAdditonalNoggingVmFactory
    {
        public static NoggingBlockVm CreateStandard(
            AdditionalElementCreateData settings, 
            TotalFrame frame, 
            TypesFilter typesFilter, 
            bool extendEndsEnabled,
            Autodesk.Revit.DB.Document doc,
            FormShowReason formShowReason,
            Prism.Events.IEventAggregator eventAggregator)
        {
            // Passed as the block's multiple-noggings flag, so this block is always built with it
            // off.
            var multipleNoggingsModel = false;

            // The showReason initializer runs after the constructor, so the constructor itself
            // does not see it.
            var horAdditionalVm = new HorAdditionalElementVM(
                settings, typesFilter, 
                frame.CommonWallFrameInfo.ToolsSettings.EnableFormulasForWoodElements,
                frame.GetConfigurationType(), frame)
            {
                showReason = formShowReason
            };
            // Only the horizontal additional view model slot is filled; the other optional slots
            // get null.
            return new NoggingBlockVm(null, null, settings.NoggingSettings.Block,
                extendEndsEnabled, StudType.Nogging,
                frame.GetConfigurationType(), multipleNoggingsModel, typesFilter, doc, TypeOfNogging.HorizontalAdditional, eventAggregator,
                null, horAdditionalVm, null);
        }
    }
}
