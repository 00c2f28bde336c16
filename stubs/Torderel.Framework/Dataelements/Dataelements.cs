// Part of the replacement of the application framework Torderel.Framework: value lists (data elements) of a project
// inventory, read from <inventory name>.xml in the application folder:
// <ProjectInventory><Dataelement Id="1" Name=".."><Value Internal="EUR" Display="Euro" />...</Dataelement>...</ProjectInventory>
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Torderel.Framework.Diagnostics;

namespace Torderel.Framework.Dataelements
{
    // Binds a property to a data element (value list) of a project inventory.
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DataelementAttribute : Attribute
    {
        public DataelementAttribute(int id, string inventory)
        {
            Id = id;
            Inventory = inventory;
        }

        public int Id { get; }

        public string Inventory { get; }

        // Shown for a null value.
        public string NullText { get; set; }
    }

    public interface IDataelement
    {
        int Id { get; }

        string Name { get; }
    }

    public class SingleValue
    {
        public SingleValue(string internalValue, string displayString)
        {
            InternalValue = internalValue;
            DisplayString = displayString;
        }

        public string InternalValue { get; }

        public string DisplayString { get; }

        public override string ToString() => DisplayString;
    }

    public interface ISingleValueEnumerationDataelement : IDataelement
    {
        IList<SingleValue> SingleValues { get; }

        bool ContainsSingleValue(string internalValue);
    }

    public interface IProjectInventory
    {
        string Name { get; }

        T GetDataelement<T>(int id) where T : class, IDataelement;
    }

    public interface IDataelementManager
    {
        // The inventory, or null when its file is missing.
        IProjectInventory GetProjectInventory(string name);
    }

    // Converts between a data element's internal value and its display text, for the property's [Dataelement].
    public class DataelementValueTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) => destinationType == typeof(string) || base.CanConvertTo(context, destinationType);

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType != typeof(string))
                return base.ConvertTo(context, culture, value, destinationType);
            DataelementAttribute attribute = Attribute(context);
            if (value == null)
                return attribute?.NullText ?? "";
            string internalValue = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            return Values(attribute)?.FirstOrDefault(v => v.InternalValue == internalValue)?.DisplayString ?? internalValue;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string text))
                return base.ConvertFrom(context, culture, value);
            DataelementAttribute attribute = Attribute(context);
            if (string.IsNullOrEmpty(text) || text == attribute?.NullText)
                return null;
            string internalValue = Values(attribute)?.FirstOrDefault(v => v.DisplayString == text)?.InternalValue ?? text;
            Type target = context?.PropertyDescriptor?.PropertyType;
            target = target == null ? null : Nullable.GetUnderlyingType(target) ?? target;
            return target == null || target == typeof(string) ? internalValue : System.Convert.ChangeType(internalValue, target, CultureInfo.InvariantCulture);
        }

        private static DataelementAttribute Attribute(ITypeDescriptorContext context) => context?.PropertyDescriptor?.Attributes[typeof(DataelementAttribute)] as DataelementAttribute;

        private static IList<SingleValue> Values(DataelementAttribute attribute) =>
            attribute == null ? null : DataelementManager.Load(attribute.Inventory)?.GetDataelement<ISingleValueEnumerationDataelement>(attribute.Id)?.SingleValues;
    }

    internal sealed class DataelementManager : IDataelementManager
    {
        public IProjectInventory GetProjectInventory(string name) => Load(name);

        internal static IProjectInventory Load(string name)
        {
            string file = Path.Combine(Path.GetDirectoryName(typeof(DataelementManager).Assembly.Location), name + ".xml");
            if (!File.Exists(file))
            {
                Tracer.Error("Framework", "Project inventory {0} not found.", file);
                return null;
            }
            try
            {
                return new ProjectInventory(name, XDocument.Load(file).Root);
            }
            catch (Exception ex)
            {
                Tracer.Error("Framework", ex, "Project inventory " + file + " could not be read.");
                return null;
            }
        }

        private sealed class ProjectInventory : IProjectInventory
        {
            private readonly Dictionary<int, Dataelement> elements;

            public ProjectInventory(string name, XElement root)
            {
                Name = name;
                elements = root.Elements("Dataelement").Select(e => new Dataelement(e)).GroupBy(d => d.Id).ToDictionary(g => g.Key, g => g.First());
            }

            public string Name { get; }

            public T GetDataelement<T>(int id) where T : class, IDataelement
            {
                Dataelement element;
                return elements.TryGetValue(id, out element) ? element as T : null;
            }
        }

        private sealed class Dataelement : ISingleValueEnumerationDataelement
        {
            public Dataelement(XElement element)
            {
                Id = (int)element.Attribute("Id");
                Name = (string)element.Attribute("Name");
                SingleValues = element.Elements("Value").Select(v => new SingleValue((string)v.Attribute("Internal"), (string)v.Attribute("Display") ?? (string)v.Attribute("Internal"))).ToList();
            }

            public int Id { get; }

            public string Name { get; }

            public IList<SingleValue> SingleValues { get; }

            public bool ContainsSingleValue(string internalValue) => SingleValues.Any(v => v.InternalValue == internalValue);
        }
    }
}
