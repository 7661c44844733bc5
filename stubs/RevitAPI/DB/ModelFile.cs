// The stand-in's own model file (RevitAPI stub, not Revit API): reads a plain XML model into a Document.
// <Model ActiveView="id"> holds one XML element per model element, named by its stand-in class; attribute id is
// the element id, the other attributes set properties; a child XML element named after a property holds the
// nested object (an XML element named by its class) or, for a list, several of them. A ParameterElement gives its
// parameter to every element of its BoundCategory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Autodesk.Revit.DB
{
    internal static class ModelFile
    {
        public static Document Load(string path)
        {
            XElement root = XDocument.Load(path).Root;
            if (root.Name.LocalName != "Model")
            {
                throw new InvalidDataException(path + ": the root element must be <Model>.");
            }
            var document = new Document();
            var references = new List<Action>();
            foreach (XElement node in root.Elements())
            {
                var element = (Element)Create(node, typeof(Element), document, references);
                string id = (string)node.Attribute("id");
                if (id != null)
                {
                    element.Id = new ElementId(int.Parse(id, CultureInfo.InvariantCulture));
                }
                document.AddElement(element);
            }
            references.ForEach(set => set());
            document.Elements.ToList().ForEach(document.Bind);
            string activeView = (string)root.Attribute("ActiveView");
            View view = activeView != null
                ? (View)document.GetElement(new ElementId(int.Parse(activeView, CultureInfo.InvariantCulture)))
                : document.Elements.OfType<View>().FirstOrDefault() ?? document.AddElement(new View { Name = "Active view" });
            document.ActiveViewId = view.Id;
            return document;
        }

        private static object Create(XElement node, Type baseType, Document document, List<Action> references)
        {
            string name = node.Name.LocalName;
            if (IsValue(baseType))
            {
                return Parse(node.Value, baseType);
            }
            Type[] types = typeof(ModelFile).Assembly.GetTypes()
                .Where(t => (t.Name == name || t.FullName == name) && !t.IsAbstract && baseType.IsAssignableFrom(t)).ToArray();
            if (types.Length != 1)
            {
                throw new InvalidDataException($"<{name}>: no single stand-in class of that name that is a {baseType.Name}.");
            }
            Type type = types[0];
            if (IsValue(type))
            {
                return Parse(node.Value, type);
            }
            object target = Activator.CreateInstance(type, true);
            foreach (XAttribute attribute in node.Attributes().Where(a => !(target is Element && a.Name.LocalName == "id")))
            {
                PropertyInfo property = Property(type, attribute.Name.LocalName);
                if (typeof(Element).IsAssignableFrom(property.PropertyType))
                {
                    var id = new ElementId(int.Parse(attribute.Value, CultureInfo.InvariantCulture));
                    references.Add(() => property.SetValue(target, document.GetElement(id)));
                }
                else
                {
                    property.SetValue(target, Parse(attribute.Value, property.PropertyType));
                }
            }
            foreach (XElement child in node.Elements())
            {
                PropertyInfo property = Property(type, child.Name.LocalName);
                Type itemType = property.PropertyType.IsArray ? property.PropertyType.GetElementType()
                    : property.PropertyType.GetInterfaces().Concat(new[] { property.PropertyType })
                        .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))?.GetGenericArguments()[0];
                if (itemType == null)
                {
                    XElement value = IsValue(property.PropertyType) ? child : child.Elements().Single();
                    property.SetValue(target, Create(value, property.PropertyType, document, references));
                    continue;
                }
                IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType));
                foreach (XElement item in child.Elements())
                {
                    items.Add(Create(item, itemType, document, references));
                }
                if (property.PropertyType.IsArray)
                {
                    Array array = Array.CreateInstance(itemType, items.Count);
                    items.CopyTo(array, 0);
                    property.SetValue(target, array);
                }
                else if (property.CanWrite && property.PropertyType.IsAssignableFrom(items.GetType()))
                {
                    property.SetValue(target, items);
                }
                else
                {
                    IList list = (IList)property.GetValue(target);
                    foreach (object item in items)
                    {
                        list.Add(item);
                    }
                }
            }
            return target;
        }

        private static PropertyInfo Property(Type type, string name) =>
            type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance)
            ?? throw new InvalidDataException($"{type.Name} has no public property {name}.");

        private static bool IsValue(Type type) =>
            Nullable.GetUnderlyingType(type) != null || type == typeof(Category) || type == typeof(string) || type.IsPrimitive || type.IsEnum || type == typeof(ElementId) || type == typeof(XYZ)
            || typeof(Curve).IsAssignableFrom(type);

        private static object Parse(string text, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(Category))
            {
                return new Category((BuiltInCategory)Parse(text, typeof(BuiltInCategory)));
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text.Trim(), true);
            }
            if (type == typeof(ElementId))
            {
                return new ElementId(int.Parse(text, CultureInfo.InvariantCulture));
            }
            if (type == typeof(XYZ))
            {
                double[] c = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                return new XYZ(c[0], c[1], c[2]);
            }
            if (typeof(Curve).IsAssignableFrom(type))
            {
                XYZ[] points = text.Split(';').Select(point => (XYZ)Parse(point, typeof(XYZ))).ToArray();
                return points.Length == 3 ? (Curve)Arc.Create(points[0], points[1], points[2]) : Line.CreateBound(points[0], points[1]);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
