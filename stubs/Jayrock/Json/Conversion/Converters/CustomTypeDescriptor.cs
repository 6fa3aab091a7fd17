// Stand-in for the Jayrock library's core, written for this program (Jayrock is served by no
// package registry): the type descriptor that ComponentImporter reads properties from.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jayrock.Json.Conversion.Converters
{
    /// <summary>A type's properties, less those marked with <see cref="JsonIgnoreAttribute"/>.</summary>
    public sealed class CustomTypeDescriptor : System.ComponentModel.CustomTypeDescriptor
    {
        public CustomTypeDescriptor(Type type) : base(TypeDescriptor.GetProvider(type).GetTypeDescriptor(type)) {}

        public override PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            List<PropertyDescriptor> kept = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor property in base.GetProperties(attributes))
            {
                if (property.Attributes[typeof(JsonIgnoreAttribute)] == null)
                    kept.Add(property);
            }
            return new PropertyDescriptorCollection(kept.ToArray(), true);
        }
    }
}
