// The host's part (stubs/RevitHost): plays Revit for one command and no more. It reads the add-in manifest,
// loads the add-in assembly, opens the model file, selects the element ids given, runs the command's Execute
// and prints the Result, the dialogs' text and every element the command added, changed or deleted.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

namespace RevitHost
{
    /// <summary>
    /// Each element becomes one line of text, made of its type, its id, its readable public
    /// properties nested to three levels, its preferred rebar constraints and the string fields of
    /// its stored entities. The lines are keyed by id and taken before and after Execute, and
    /// comparing the two sets reports what was added, changed and deleted.
    /// </summary>
    public static class Program
    {
        private static readonly string[] WpfAssemblies = { "PresentationFramework", "PresentationCore", "WindowsBase", "System.Xaml" };

        public static int Main(string[] args)
        {
            var positional = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--answer" && i + 1 < args.Length)
                {
                    TaskDialog.HostAnswer = (TaskDialogResult)Enum.Parse(typeof(TaskDialogResult), args[++i], true);
                }
                else
                {
                    positional.Add(args[i]);
                }
            }
            if (positional.Count < 3)
            {
                Console.WriteLine("usage: RevitHost.exe [--answer Ok|Yes|No|Cancel] <manifest.addin> <model.xml> <command> [element id ...]");
                return 2;
            }
            Result result = Run(positional[0], positional[1], positional[2], positional.Skip(3).Select(int.Parse));
            return result == Result.Succeeded ? 0 : 1;
        }

        /// <summary>Runs the manifest's command named by its Text or its class name on the model, the given ids selected.</summary>
        public static Result Run(string manifest, string model, string command, IEnumerable<int> selectedIds)
        {
            XElement addIn = XDocument.Load(manifest).Root.Elements("AddIn").FirstOrDefault(a =>
                (string)a.Attribute("Type") == "Command"
                && ((string)a.Element("Text") == command || ((string)a.Element("FullClassName")).Split('.').Last() == command));
            if (addIn == null)
            {
                Console.WriteLine($"The manifest {manifest} has no command {command}.");
                return Result.Failed;
            }
            string assembly = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(manifest)), (string)addIn.Element("Assembly"));

            var application = new UIApplication(new Application());
            UIDocument uiDocument = application.OpenAndActivateDocument(model);
            uiDocument.Selection.SetElementIds(selectedIds.Select(id => new ElementId(id)).ToList());
            Dictionary<int, string> before = Table(uiDocument.Document);

            Result result;
            string message = string.Empty;
            try
            {
                Type type = Assembly.LoadFrom(assembly).GetType((string)addIn.Element("FullClassName"), true);
                var externalCommand = (IExternalCommand)Activator.CreateInstance(type);
                // The command gets an empty ElementSet, and its message is only printed, whereas
                // Revit shows a failing command's message and highlights the elements the command
                // put in that set.
                result = externalCommand.Execute(new ExternalCommandData(application), ref message, new ElementSet());
            }
            catch (Exception exception) when (NeedsWpf(exception))
            {
                Console.WriteLine($"{command}: WPF is needed here (the command opens a WPF window) and Mono has no WPF.");
                result = Result.Failed;
            }
            catch (Exception exception)
            {
                Console.WriteLine($"{command} threw: {exception}");
                result = Result.Failed;
            }
            Console.WriteLine("Result: " + result + (string.IsNullOrEmpty(message) ? string.Empty : " (" + message + ")"));

            // The changes are reported whatever the Result, whereas Revit undoes a command's
            // changes when it returns Failed or Cancelled.
            Dictionary<int, string> after = Table(uiDocument.Document);
            foreach (KeyValuePair<int, string> element in after)
            {
                if (!before.TryGetValue(element.Key, out string old))
                {
                    Console.WriteLine("added   " + element.Value);
                }
                else if (old != element.Value)
                {
                    Console.WriteLine("changed " + element.Value);
                }
            }
            foreach (KeyValuePair<int, string> element in before.Where(e => !after.ContainsKey(e.Key)))
            {
                Console.WriteLine("deleted " + element.Value);
            }
            return result;
        }

        private static bool NeedsWpf(Exception exception)
        {
            for (Exception e = exception; e != null; e = e.InnerException)
            {
                string text = e.Message + (e as FileNotFoundException)?.FileName;
                if (WpfAssemblies.Any(text.Contains))
                {
                    return true;
                }
            }
            return false;
        }

        private static Dictionary<int, string> Table(Document document) =>
            document.Elements.ToDictionary(e => e.Id.IntegerValue, e => $"{e.GetType().Name} {e.Id}: {Describe(e, 0)}{Constraints(e as Rebar)}{Entities(e)}");

        /// <summary>A bar's preferred constraints, each as "handle -> constraint type and target"; nothing when it has none.</summary>
        private static string Constraints(Rebar rebar)
        {
            RebarConstraintsManager manager = rebar?.GetRebarConstraintsManager();
            var preferred = (manager?.GetAllHandles() ?? new List<RebarConstrainedHandle>())
                .Select(h => (Handle: h, Constraint: manager.GetPreferredConstraintOnHandle(h))).Where(p => p.Constraint != null)
                .Select(p => p.Handle.GetHandleType() + (p.Handle.GetHandleType() == RebarHandleType.Edge ? " " + p.Handle.GetEdgeNumber() : "")
                    + " -> " + p.Constraint.GetConstraintType() + " " + Format(p.Constraint.GetTargetElement(), 0)).ToList();
            return preferred.Count > 0 ? ", PreferredConstraints=[" + string.Join("; ", preferred) + "]" : "";
        }

        /// <summary>The text fields of the extensible-storage entities stored on the element, each on one line.</summary>
        private static string Entities(Element element) =>
            string.Concat(element.GetEntitySchemaGuids().Select(Schema.Lookup).Select(schema => ", Entity " + schema.SchemaName + "={"
                + string.Join(", ", schema.ListFields().Where(f => f.ContainerType == ContainerType.Simple && f.ValueType == typeof(string))
                    .Select(f => f.FieldName + "=" + Regex.Replace(element.GetEntity(schema).Get<string>(f.FieldName) ?? "", @">\s+<", "><"))) + "}"));

        /// <summary>The element's data: its public properties, nested objects to a small depth.</summary>
        private static string Describe(object target, int depth) =>
            string.Join(", ", target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetIndexParameters().Length == 0 && p.Name != "Document" && p.Name != "Id" && p.Name != "UniqueId")
                .Select(p => new { p.Name, Value = Read(p, target) })
                .Where(p => p.Value != null && !"".Equals(p.Value) && !ElementId.InvalidElementId.Equals(p.Value)
                    && !(p.Value is ICollection items && items.Count == 0))
                .Select(p => p.Name + "=" + Format(p.Value, depth)));

        private static object Read(PropertyInfo property, object target)
        {
            try
            {
                return property.GetValue(target);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string Format(object value, int depth)
        {
            switch (value)
            {
                case Element element:
                    return element.GetType().Name + " " + element.Id;
                case Arc arc:
                    return $"{arc.GetEndPoint(0)}-{arc.GetEndPoint(1)} arc centre {arc.Center} radius {Format(arc.Radius, depth)}";
                case Curve curve:
                    return curve.GetEndPoint(0) + "-" + curve.GetEndPoint(1);
                case XYZ _:
                case ElementId _:
                case string _:
                case bool _:
                    return value.ToString();
                case double number:
                    return number.ToString("0.######", CultureInfo.InvariantCulture);
                case IEnumerable items:
                    return "[" + string.Join("; ", items.Cast<object>().Select(item => Format(item, depth))) + "]";
                case IFormattable _:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                default:
                    return depth < 3 ? "{" + Describe(value, depth + 1) + "}" : value.ToString();
            }
        }
    }
}
