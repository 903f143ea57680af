// Stand-in for Xamarin.Forms.Xaml: the attributes the app names, and the loader that InitializeComponent
// (written by stubs/Xamarin.Forms.Build at build time) calls. It creates the elements, sets the attributes
// the stand-in has a property for, hooks events to the page's methods, fills collections and registers
// x:Name; what only lays out or styles (attached properties, markup extensions, templates) is passed over.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public enum XamlCompilationOptions { Skip = 1, Compile = 2 }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Module | AttributeTargets.Assembly)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions) { XamlCompilationOptions = xamlCompilationOptions; }
        public XamlCompilationOptions XamlCompilationOptions { get; set; }
    }

    public static class Extensions
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2009/xaml";

        public static TXaml LoadFromXaml<TXaml>(this TXaml view, string xaml) where TXaml : Page
        {
            Fill(view, XElement.Parse(xaml), view);
            return view;
        }

        static object Create(XElement element, Page root)
        {
            if (element.Name == X + "String")
                return element.Value;
            // Types are looked up only among Xamarin.Forms types, whatever the element's XML
            // namespace, so controls under a clr-namespace prefix are not found. The real loader
            // does resolve them.
            var type = typeof(Element).Assembly.GetType("Xamarin.Forms." + element.Name.LocalName);
            // An unknown element gives null, and it is dropped with its whole subtree.
            // Xamarin.Forms throws a XamlParseException here.
            if (type == null)
                return null;
            var oElement = Activator.CreateInstance(type);
            Fill(oElement, element, root);
            return oElement;
        }

        static void Fill(object target, XElement element, Page root)
        {
            var type = target.GetType();
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name == X + "Name")
                    root.RegisterName(attribute.Value, target);
                if (attribute.Name.Namespace != XNamespace.None || attribute.Name.LocalName.Contains('.'))
                    continue;
                var oEvent = type.GetEvent(attribute.Name.LocalName);
                var property = type.GetProperty(attribute.Name.LocalName);
                if (oEvent != null)
                {
                    var method = root.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    oEvent.AddEventHandler(target, Delegate.CreateDelegate(oEvent.EventHandlerType, root, method));
                }
                else if (property != null && property.CanWrite && !attribute.Value.StartsWith("{") && TryConvert(attribute.Value, property.PropertyType, out var value))
                    property.SetValue(target, value);
            }
            foreach (var child in element.Elements())
            {
                string sName = child.Name.LocalName;
                if (sName.Contains('.'))
                {
                    var property = type.GetProperty(sName.Substring(sName.IndexOf('.') + 1));
                    if (property?.GetValue(target) is IList colValues)
                        foreach (var oItem in child.Elements().Select(e => Create(e, root)).Where(o => o != null))
                            colValues.Add(oItem);
                    else if (property != null && property.CanWrite && child.Elements().Any())
                        property.SetValue(target, Create(child.Elements().First(), root));
                }
                else if (Create(child, root) is View oView)
                {
                    if (target is Layout oLayout)
                        oLayout.Children.Add(oView);
                    else
                        type.GetProperty("Content")?.SetValue(target, oView);
                }
            }
        }

        /// <summary>
        /// TypeConverter attributes are not consulted. A value that none of these cases converts is
        /// skipped silently, and so is an attribute with no matching property or event.
        /// Xamarin.Forms reports a XamlParseException in both cases.
        /// </summary>
        static bool TryConvert(string text, Type type, out object value)
        {
            value = null;
            if (type == typeof(string))
                value = text;
            else if (type.IsEnum && Enum.TryParse(type, text, out var oEnum))
                value = oEnum;
            else if (type == typeof(bool) && bool.TryParse(text, out var bValue))
                value = bValue;
            else if (type == typeof(double) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var dValue))
                value = dValue;
            else if (type == typeof(int) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var iValue))
                value = iValue;
            else if (type.GetField(text, BindingFlags.Public | BindingFlags.Static) is FieldInfo field && field.FieldType == type)
                value = field.GetValue(null);
            else if (type.GetMethod("op_Implicit", new[] { typeof(string) }) is MethodInfo implicitFromString)
                value = implicitFromString.Invoke(null, new object[] { text });
            return value != null;
        }
    }
}
