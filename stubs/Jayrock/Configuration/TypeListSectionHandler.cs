// Stand-in for the Jayrock library's core, written for this program (Jayrock is served by no
// package registry): the configuration section handler for lists of types.
using System;
using System.Collections;
using System.Configuration;
using System.Xml;

namespace Jayrock.Configuration
{
    /// <summary>
    /// Reads a section of elements such as <c>&lt;importer type="Name, Assembly" /&gt;</c> into a
    /// list of <see cref="Type"/>s (the parent section's first), each assignable to the item type.
    /// </summary>
    public class TypeListSectionHandler : IConfigurationSectionHandler
    {
        private readonly string _elementName;
        private readonly Type _itemType;

        public TypeListSectionHandler(string elementName, Type itemType)
        {
            if (elementName == null)
                throw new ArgumentNullException("elementName");
            if (itemType == null)
                throw new ArgumentNullException("itemType");
            _elementName = elementName;
            _itemType = itemType;
        }

        public virtual object Create(object parent, object configContext, XmlNode section)
        {
            ArrayList types = parent == null ? new ArrayList() : new ArrayList((ICollection)parent);
            foreach (XmlNode node in section.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element)
                    continue;
                XmlAttribute name = node.Attributes["type"];
                if (node.Name != _elementName || name == null)
                    throw new ConfigurationErrorsException("Expected <" + _elementName + " type=\"...\" />.", node);
                Type type;
                try
                {
                    type = Type.GetType(name.Value, true);
                }
                catch (Exception e)
                {
                    throw new ConfigurationErrorsException(e.Message, e, node);
                }
                if (!_itemType.IsAssignableFrom(type))
                    throw new ConfigurationErrorsException(type.FullName + " is not a " + _itemType.FullName + ".", node);
                types.Add(type);
            }
            return types;
        }
    }
}
