using System;
using ObtaTia.DocumentLibrary;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Decorate the properties that should be serialized
    /// </summary>
    public class SerializeProperty : Attribute
    {
        /// <summary>
        /// Create a serialize attrivute
        /// </summary>
        public SerializeProperty() : this(null)
        {
        }

        /// <summary>
        /// Create a serialize attrivute with the section type of the property.
        /// This informations is primarily used when trying to get  the correct property value
        /// from a mixed value object graph
        /// </summary>
        /// <param name="sectionType"></param>
        public SerializeProperty(Type sectionType)
        {
            // Null means no section type; the parameterless form passes null, so this is its
            // default.
            SectionType = sectionType;
        }

        /// <summary>
        /// Type of the section
        /// </summary>
        public Type SectionType { get; set; }
    }

    /// <summary>
    /// Index property attribute
    /// </summary>
    public class SerializeIndexProperty : SerializeProperty
    {
        /// <summary>
        /// Create an indexproperty context.
        /// </summary>
        /// <param name="sectionType">Type of the section</param>
        public SerializeIndexProperty(Type sectionType) : base(sectionType)
        {
        }
    }

    /// <summary>
    /// Decorated crypted properties
    /// </summary>
    public class SerializeCryptedProperty : SerializeProperty
    {
        /// <summary>
        /// Create a crypted property context 
        /// </summary>
        /// <param name="sectionType">Type of the section</param>
        public SerializeCryptedProperty(Type sectionType) : base(sectionType)
        {
        }
    }
}
