/*
 * Holds a list that pairs each inserted Revit element with the element it relates to. Callers add
 * pairs and remove a pair by the inserted element's UniqueId.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.DB.Structure;
using System.Data.OleDb;
using Application = Autodesk.Revit.ApplicationServices.Application;
using View = Autodesk.Revit.DB.View;
using ZalvaNex.Utilities;
using ZalvaNex.Geometry;

namespace ZalvaNex.ElementExtentions.StorageClasses
{
    public class InsertedElementData
    {
        /// <summary>
        /// This is a public field, so callers can set it to null; AddItem recreates it and Delete
        /// skips it.
        /// </summary>
        public List<InsertedElementDataItem> Items;

        public InsertedElementData()
        {
            Items = new List<InsertedElementDataItem>();
        }

        public InsertedElementDataItem AddItem(Element RelatedElement, Element InsertedElement)
        {
            InsertedElementDataItem item = new InsertedElementDataItem();
            item.RelatedElement = RelatedElement;
            item.InsertedElement = InsertedElement;
            // Goes through the other overload so the null guard on Items still applies.
            AddItem(item);

            return item;
        }

        public void AddItem(InsertedElementDataItem item)
        {
            if (Items == null)
            {
                Items = new List<InsertedElementDataItem>();
            }

            Items.Add(item);
        }

        public void Delete(Element Inserted)
        {
            if (Items != null)
            {
                foreach (InsertedElementDataItem item in Items)
                {
                    // Matches by UniqueId, so a different Element object for the same element
                    // still matches. Only the first match is removed.
                    if (item.InsertedElement.UniqueId == Inserted.UniqueId)
                    {
                        Items.Remove(item);
                        // The break is needed because continuing the foreach after Remove would
                        // throw.
                        break;
                    }
                }
            }
        }
    }
}
