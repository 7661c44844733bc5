using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.FramingElements;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Selection
{
    public static class FramedHostObjectSelectionManager
    {
        /// <summary>
        /// The framed hosts the user picked, each with its frame. A picked frame member (a stud)
        /// stands for its host; hosts without a frame are left out. The filter and the flags
        /// set up the pick dialog's buttons; the picked elements are the document's selection.
        /// </summary>
        public static Dictionary<Element, TotalFrame> GetHostsAndFramesFromStudOrHost(Document doc, UIDocument uiDoc,
            string filter, bool studSelectBoxVisible, bool isWallSelectButtonVisible, bool isFloorSelectBtnVisible,
            bool isSelectAllumberWallsVisible, bool showSetByUser)
        {
            var result = new Dictionary<Element, TotalFrame>();
            foreach (ElementId id in uiDoc.Selection.GetElementIds())
            {
                Element picked = doc.GetElement(id);
                Element host = picked is FamilyInstance stud ? stud.Host : picked as HostObject;
                if (host == null || result.ContainsKey(host))
                {
                    continue;
                }
                TotalFrame frame = TotalFrame.Read(host);
                if (frame != null)
                {
                    result.Add(host, frame);
                }
            }
            return result;
        }
    }
}
