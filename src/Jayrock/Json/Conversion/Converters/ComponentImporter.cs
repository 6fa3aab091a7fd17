/*
 * Builds an instance of OutputType from a JSON object by matching each member name to a property
 * in the descriptor's collection. Writable matches get their value from context.Import using the
 * property's type. Any other member's value is skipped. The object must be the next token, and
 * OutputType needs a constructor that Activator.CreateInstance can call without arguments.
 */
namespace Jayrock.Json.Conversion.Converters
{
    #region Imports

    using System;
    using System.ComponentModel;

    #endregion

    public sealed class ComponentImporter : ImporterBase
    {
        /// <summary>
        /// Fetched once in the constructor and reused for every import.
        /// </summary>
        private readonly PropertyDescriptorCollection _properties;

        public ComponentImporter(Type type) : this(type, null) {}

        public ComponentImporter(Type type, ICustomTypeDescriptor typeDescriptor)
            : base(type)
        {
            // Without a descriptor, the properties come from a CustomTypeDescriptor built over the
            // type.
            if (typeDescriptor == null)
                typeDescriptor = new CustomTypeDescriptor(type);

            _properties = typeDescriptor.GetProperties();
        }

        protected override object ImportFromObject(ImportContext context, JsonReader reader)
        {
            reader.Read(); // '{'

            object component = Activator.CreateInstance(OutputType);

            while (reader.TokenClass != JsonTokenClass.EndObject)
            {
                string memberName = reader.ReadMember();
                // Passing true makes the match ignore case, so a member "name" finds a property
                // "Name".
                PropertyDescriptor prop = _properties.Find(memberName, true);
                if (prop != null && !prop.IsReadOnly)
                    prop.SetValue(component, context.Import(prop.PropertyType, reader));
                else
                    reader.Skip();
            }

            return ReadReturning(reader, component);
        }
    }
}
