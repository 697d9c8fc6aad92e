// Stand-in for the Windows Phone XAML markup compiler: for each .xaml view, emits the partial class of its
// x:Class, with an internal field for each element and the InitializeComponent() that builds them.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;

namespace Xaml
{
    [Generator]
    public class XamlGenerator : IIncrementalGenerator
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var views = context.AdditionalTextsProvider.Combine(context.CompilationProvider);
            context.RegisterSourceOutput(views, (output, view) =>
            {
                XElement root = XElement.Parse(view.Left.GetText().ToString());
                string name = (string)root.Attribute(X + "Class");
                output.AddSource(name + ".g.cs", Generate(root, name, view.Right));
            });
        }

        private static string Generate(XElement root, string name, Compilation compilation)
        {
            StringBuilder fields = new StringBuilder();
            StringBuilder body = new StringBuilder();
            List<XElement> elements = root.Descendants().ToList();
            foreach (XElement element in elements)
            {
                string xmlns = element.Name.NamespaceName;
                string type = (xmlns.StartsWith("clr-namespace:") ? xmlns.Split(':', ';')[1] : "System.Windows.Controls") + "." + element.Name.LocalName;
                string variable = Variable(element, elements);
                // Every element gets a field, named or not, and is built here in code. The markup
                // compiler gives fields only to x:Name elements and fills them through
                // Application.LoadComponent and FindName.
                fields.AppendLine($"        internal global::{type} {variable};");
                body.AppendLine($"            {variable} = new global::{type}();");
                if (element.Attribute(X + "Name") != null)
                    body.AppendLine($"            {variable}.Name = \"{variable}\";");
                INamedTypeSymbol symbol = compilation.GetTypeByMetadataName(type);
                foreach (XAttribute attribute in element.Attributes().Where(a => a.Name.Namespace == XNamespace.None))
                {
                    if (IsEvent(symbol, attribute.Name.LocalName))
                        body.AppendLine($"            {variable}.{attribute.Name} += {attribute.Value};");
                    else
                        body.AppendLine($"            {variable}.{attribute.Name} = {SymbolDisplay.FormatLiteral(attribute.Value, true)};");
                }
                if (element.Parent == root)
                    body.AppendLine($"            Content = {variable};");
                else
                    body.AppendLine($"            {Variable(element.Parent, elements)}.Children.Add({variable});");
            }
            int dot = name.LastIndexOf('.');
            return $@"namespace {name.Substring(0, dot)}
{{
    partial class {name.Substring(dot + 1)}
    {{
{fields}
        private void InitializeComponent()
        {{
{body}        }}
    }}
}}
";
        }

        private static string Variable(XElement element, List<XElement> elements)
        {
            return (string)element.Attribute(X + "Name") ?? "element" + elements.IndexOf(element);
        }

        private static bool IsEvent(INamedTypeSymbol type, string member)
        {
            for (; type != null; type = type.BaseType)
            {
                if (type.GetMembers(member).OfType<IEventSymbol>().Any())
                    return true;
            }
            return false;
        }
    }
}
