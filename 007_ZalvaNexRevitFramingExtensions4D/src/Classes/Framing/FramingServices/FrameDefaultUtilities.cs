using System;
using System.Collections.Generic;
using Ac.Revit.Framing4D.UI.ViewModels;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using ZalvaNex.Revit.FramingExtensions4D.Classes.DataClasses.FramingElements;

namespace ZalvaNex.Revit.FramingExtensions4D.Classes.Framing.FramingServices
{
    public static class FrameDefaultUtilities
    {
        /// <summary>
        /// Sets each host's frame configuration back to the default of its type (None when the
        /// type has no default), in one transaction, and reports each changed host to
        /// hostStructureChanged. Nothing picked cancels.
        /// </summary>
        public static Result ChangeWallFramingToDefault(Dictionary<Element, TotalFrame> hostsAndFrames, UIDocument uiDoc,
            Action<Element, TotalFrame> hostStructureChanged)
        {
            if (hostsAndFrames.Count == 0)
            {
                return Result.Cancelled;
            }
            Document doc = uiDoc.Document;
            using (var transaction = new Transaction(doc, "Change framing to default"))
            {
                transaction.Start();
                foreach (var hostAndFrame in hostsAndFrames)
                {
                    Element host = hostAndFrame.Key;
                    TotalFrame frame = hostAndFrame.Value;
                    FrameConfigurationBase defaultConfiguration =
                        TotalFrame.ReadConfiguration(doc.GetElement(host.GetTypeId())) ?? FrameConfigurationBase.GetNone();
                    if (frame.Configuration.Guid == defaultConfiguration.Guid)
                    {
                        continue;
                    }
                    frame.Configuration = defaultConfiguration;
                    frame.Write();
                    hostStructureChanged(host, frame);
                }
                transaction.Commit();
            }
            return Result.Succeeded;
        }
    }
}
