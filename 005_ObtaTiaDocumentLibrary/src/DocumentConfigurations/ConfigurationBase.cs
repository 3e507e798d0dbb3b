/*
 * Maps configuration objects to and from XML by reflection. The static Load and Save visit each
 * property marked with SerializeProperty and pick an XmlSection reader or writer based on the
 * property's type. They recurse into nested objects and List<T> members, so an object graph
 * becomes a tree of elements. The attribute can place a property in a section node named after its
 * SectionType. It can also route string values through EncryptDecryptString, which uses that
 * section name as the password. The instance Load and Save overloads handle InternalName, Id and
 * DisplayName around the reflection walk, and the file, document and string entry points all lead
 * into them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Cryptography;
using System.IO;
using System.Linq;

namespace ObtaTia.DocumentLibrary.DocumentConfigurations
{
    /// <summary>
    /// Base for configuration types. The persisted state of a derived class is whatever properties
    /// it marks with SerializeProperty.
    /// </summary>
    [DataContract]
    public abstract class ConfigurationBase
    {
        #region fields

        #region XmlDocument

        /// <summary>
        /// The instance Load writes these backing fields directly, so a derived override of a
        /// property setter is not called for them during loading.
        /// </summary>
        protected string _InternalName, _Id, _DisplayName;
        public virtual string InternalName
        {
            get { return _InternalName; }
            set { _InternalName = value; }
        }
        public virtual string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        #endregion

        #endregion

        #region private methods

        #region properties

        /// <summary>
        /// Fills myObject from xmlConfigNode. A List&lt;T&gt; target is rebuilt from the node's
        /// children. For any other object, each property marked with SerializeProperty is read, and
        /// unmarked properties keep their current values. Each read falls back to the property's
        /// DefaultValue, or to the type's zero value, when the XML lacks the element.
        /// </summary>
        public static void Load(XmlNode xmlConfigNode, object myObject)
        {
            #region prop info

            Type t = myObject.GetType();

            // This branch handles a list passed in directly, either at the top level or from a
            // recursive call. With a null node the list is left untouched.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                if (xmlConfigNode != null)
                {
                    var list = (System.Collections.IList)myObject;
                    // Clearing first makes loading replace the contents rather than append. For
                    // example, a list holding 3 items loaded from a node with 2 children ends with
                    // 2.
                    list.Clear();

                    var argType = t.GetGenericArguments()[0];
                    foreach (XmlNode subNode in xmlConfigNode.ChildNodes)
                    {
                        // Strings come from each child's inner text. Any other element type is
                        // built with Activator.CreateInstance and loaded recursively, so it needs
                        // a public parameterless constructor.
                        if (argType == typeof(string))
                        {
                            list.Add(subNode.InnerText);
                            continue;
                        }

                        var subObject = Activator.CreateInstance(argType);
                        Load(subNode, subObject);
                        list.Add(subObject);
                    }
                }
                return;
            }

            var propertyDescriptorCollection = System.ComponentModel.TypeDescriptor.GetProperties(myObject);

            foreach (PropertyDescriptor property in propertyDescriptorCollection)
            {
                // The DefaultValue is unboxed with the exact property type in each branch below.
                // Its value must box that same type: for example, casting a boxed int to long
                // throws InvalidCastException.
                var defValAttr = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];

                var persist = (SerializeProperty)property.Attributes[typeof(SerializeProperty)];
                if (persist == null)
                    continue;

                // With a SectionType, the value is looked up in the section found under the node
                // by that type's Name. Without one, it is read straight from the node itself.
                XmlSection section;
                if (persist.SectionType != null)
                    section = XmlDataHelper.GetSection(xmlConfigNode, persist.SectionType.Name);
                else
                    section = new XmlSection(xmlConfigNode);

                #endregion

                // Enums are stored as their int value and rebuilt with Enum.ToObject. A missing
                // element therefore yields the enum member equal to 0 unless a DefaultValue is
                // given.
                if (property.PropertyType.IsEnum)
                    property.SetValue(myObject, Enum.ToObject(property.PropertyType, section.ReadInt(property.Name, defValAttr == null ? 0 : (int)defValAttr.Value)));

                else if (property.PropertyType == typeof(int))
                    property.SetValue(myObject, section.ReadInt(property.Name, defValAttr == null ? 0 : (int)defValAttr.Value));

                else if (property.PropertyType == typeof(long))
                    property.SetValue(myObject, section.ReadLong(property.Name, defValAttr == null ? 0 : (long)defValAttr.Value));

                else if (property.PropertyType == typeof(double))
                    property.SetValue(myObject, section.ReadDouble(property.Name, defValAttr == null ? 0 : (double)defValAttr.Value));

                else if (property.PropertyType == typeof(string))
                {
                    var strValue = section.ReadString(property.Name, defValAttr == null ? string.Empty : (string)defValAttr.Value);
                    // Encrypted strings are decrypted with the SectionType name as password, so an
                    // encrypted property must declare a SectionType. Save encrypts with the same
                    // name, which makes the round trip work.
                    if (persist is SerializeCryptedProperty)
                        strValue = EncryptDecryptString(false, strValue, persist.SectionType.Name);

                    property.SetValue(myObject, strValue);
                }

                else if (property.PropertyType == typeof(bool))
                    property.SetValue(myObject, section.ReadBool(property.Name, defValAttr == null ? false : (bool)defValAttr.Value));

                else if (property.PropertyType == typeof(DateTime))
                    property.SetValue(myObject, section.ReadDateTime(property.Name, defValAttr == null ? DateTime.MinValue : (DateTime)defValAttr.Value));

                //TypeBool<string> enabled
                else if ((property.PropertyType == typeof(TypeBool<string>)))
                    property.SetValue(myObject, section.ReadStringBool(property.Name, defValAttr == null ? string.Empty : (string)defValAttr.Value));
                else if (property.PropertyType == typeof(TypeBoolString))
                    property.SetValue(myObject, section.ReadStringBoolEx(property.Name, defValAttr == null ? string.Empty : (string)defValAttr.Value));
                else if (property.PropertyType == typeof(TypeBoolInternalValue))
                    property.SetValue(myObject, new TypeBoolInternalValue(section.ReadStringBoolEx(property.Name, defValAttr == null ? string.Empty : (string)defValAttr.Value)));
                //TypeBool<int> enabled
                else if (property.PropertyType == typeof(TypeBool<int>))
                {
                    // The SerializeIndexProperty subclass selects the index reader over the plain
                    // int reader. Save makes the same choice between the matching writers, so both
                    // sides stay paired.
                    if (persist is SerializeIndexProperty)
                        property.SetValue(myObject, section.ReadIndexBool(property.Name, defValAttr == null ? 0 : (int)defValAttr.Value));
                    else
                        property.SetValue(myObject, section.ReadIntBool(property.Name, defValAttr == null ? 0 : (int)defValAttr.Value));
                }
                //TypeBool<double> enabled
                else if (property.PropertyType == typeof(TypeBool<double>))
                    property.SetValue(myObject, section.ReadDoubleBool(property.Name, defValAttr == null ? 0 : (double)defValAttr.Value));

                //TypeBoolOp<string> enabled
                else if (property.PropertyType == typeof(TypeBoolOp<string>))
                    property.SetValue(myObject, section.ReadStringBoolOp(property.Name, defValAttr == null ? string.Empty : (string)defValAttr.Value));
                //TypeBoolOp<int> enabled
                else if (property.PropertyType == typeof(TypeBoolOp<int>))
                {
                    if (persist is SerializeIndexProperty)
                        property.SetValue(myObject, section.ReadIndexBoolOp(property.Name, defValAttr == null ? 0 : (int)defValAttr.Value));
                    else
                        property.SetValue(myObject, section.ReadIntBoolOp(property.Name, defValAttr == null ? 0 : (int)defValAttr.Value));
                }
                //TypeBoolOp<double> enabled
                else if (property.PropertyType == typeof(TypeBoolOp<double>))
                    property.SetValue(myObject, section.ReadDoubleBoolOp(property.Name, defValAttr == null ? 0 : (double)defValAttr.Value));
                else if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(TypeBoolOp<>) && property.PropertyType.GetGenericArguments()[0].IsEnum)
                {
                    // For TypeBoolOp<TEnum>, the value is read through the index reader and
                    // wrapped by handing the ITypeBoolOp to the concrete type's constructor. That
                    // type needs a constructor accepting it.
                    ITypeBoolOp boolOp = section.ReadIndexBoolOp(property.Name, defValAttr == null ? 0 : (int)defValAttr.Value);
                    var x = Activator.CreateInstance(property.PropertyType, boolOp);
                    property.SetValue(myObject, x);
                }
                else if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(TypeBool<>) && property.PropertyType.GetGenericArguments()[0].IsEnum)
                {
                    // This is the same pattern as above for TypeBool<TEnum>, whose constructor
                    // must accept an ITypeBool.
                    ITypeBool boolEnabled = section.ReadIndexBool(property.Name, defValAttr == null ? 0 : (int)defValAttr.Value);
                    var x = Activator.CreateInstance(property.PropertyType, boolEnabled);
                    property.SetValue(myObject, x);
                }

                #region generic list

                else if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    // List properties live in a child element named after the property. If that
                    // element is absent, the loop moves on and the list keeps its current items.
                    var subNode = section.Node.SelectSingleNode(property.Name);
                    if (subNode == null)
                        continue;

                    // The list comes from the getter and is filled in place, so the property must
                    // already hold a list instance. No new list is assigned.
                    var list = (System.Collections.IList)property.GetValue(myObject);
                    list.Clear();

                    var argType = property.PropertyType.GetGenericArguments()[0];
                    foreach (XmlNode itemNode in subNode.ChildNodes)
                    {
                        if (argType == typeof(string))
                        {
                            list.Add(itemNode.InnerText);
                            continue;
                        }

                        var subObject = Activator.CreateInstance(argType);
                        Load(itemNode, subObject);
                        list.Add(subObject);
                    }
                }

                #endregion

                else
                {
                    // Any other type is treated as a nested object and loaded recursively. A fresh
                    // instance is assigned even when its node is missing, which resets the
                    // property to that type's freshly constructed state.
                    var subObject = Activator.CreateInstance(property.PropertyType);
                    XmlNode subNode;

                    // A nested object with a SectionType reads its members from the section node
                    // itself. Otherwise it reads from a child element named after the property.
                    if (persist.SectionType != null)
                        subNode = section.Node;
                    else
                        subNode = section.Node.SelectSingleNode(property.Name);

                    if (subNode != null)
                        Load(subNode, subObject);

                    property.SetValue(myObject, subObject);
                }
            }
        }

        /// <summary>
        /// Writes myObject's marked properties under xmlConfigurationNode. It mirrors Load's type
        /// branches and section choice, but creates section nodes through CreateSection instead of
        /// looking them up.
        /// </summary>
        public static void Save(XmlNode xmlConfigurationNode, object myObject)
        {
            #region property info

            Type t = myObject.GetType();

            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                // Emptying the node first keeps repeated saves into the same node from duplicating
                // items. Each item becomes a child named after the element type's Name; for
                // example, List<string> produces String elements.
                xmlConfigurationNode.InnerXml = string.Empty;

                var argType = t.GetGenericArguments()[0];
                var list = (System.Collections.IList)myObject;
                if (list != null)
                {
                    foreach (var item in list)
                    {
                        var subNode = XmlDataHelper.AddNode(xmlConfigurationNode, argType.Name);
                        if (argType == typeof(string))
                            subNode.InnerText = (string)item;
                        else
                            Save(subNode, item);
                    }
                }
                return;
            }

            var propertyDescriptorCollection = System.ComponentModel.TypeDescriptor.GetProperties(myObject);

            foreach (PropertyDescriptor property in propertyDescriptorCollection)
            {
                var defValAttr = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];

                var persist = (SerializeProperty)property.Attributes[typeof(SerializeProperty)];
                if (persist == null)
                    continue;

                XmlSection xmlSection;

                if (persist.SectionType != null)
                    xmlSection = XmlDataHelper.CreateSection(xmlConfigurationNode, persist.SectionType.Name);
                else
                    xmlSection = new XmlSection(xmlConfigurationNode);

                #endregion

                // Enums are written as their int value, matching Load's ReadInt and Enum.ToObject
                // path.
                if (property.PropertyType.IsEnum)
                    xmlSection.WriteInt(property.Name, (int)property.GetValue(myObject));
                else if (property.PropertyType == typeof(int))
                    xmlSection.WriteInt(property.Name, (int)property.GetValue(myObject));
                else if (property.PropertyType == typeof(long))
                    xmlSection.WriteLong(property.Name, (long)property.GetValue(myObject));
                else if (property.PropertyType == typeof(double))
                    xmlSection.WriteDouble(property.Name, (double)property.GetValue(myObject));
                else if (property.PropertyType == typeof(string))
                {
                    var strValue = (string)property.GetValue(myObject);
                    // Encryption returns Base64 text, so the stored XML stays plain text. Load
                    // reverses this with the same SectionType name.
                    if (persist is SerializeCryptedProperty)
                        strValue = EncryptDecryptString(true, strValue, persist.SectionType.Name);

                    xmlSection.WriteString(property.Name, strValue);
                }
                else if (property.PropertyType == typeof(bool))
                    xmlSection.WriteBool(property.Name, (bool)property.GetValue(myObject));
                else if (property.PropertyType == typeof(DateTime))
                    xmlSection.WriteDateTime(property.Name, (DateTime)property.GetValue(myObject));

                //TypeBool<string> enabled
                else if ((property.PropertyType == typeof(TypeBool<string>)) || (property.PropertyType == typeof(TypeBoolString)) || (property.PropertyType == typeof(TypeBoolInternalValue)))
                    xmlSection.WriteStringBool(property.Name, (TypeBool<string>)property.GetValue(myObject));
                //TypeBool<int> enabled
                else if (property.PropertyType == typeof(TypeBool<int>))
                {
                    if (persist is SerializeIndexProperty)
                        xmlSection.WriteIndexBool(property.Name, (TypeBool<int>)property.GetValue(myObject));
                    else
                        xmlSection.WriteIntBool(property.Name, (TypeBool<int>)property.GetValue(myObject));
                }
                //TypeBool<double> enabled
                else if (property.PropertyType == typeof(TypeBool<double>))
                    xmlSection.WriteDoubleBool(property.Name, (TypeBool<double>)property.GetValue(myObject));

                //TypeBoolOp<string> enabled
                else if (property.PropertyType == typeof(TypeBoolOp<string>))
                    xmlSection.WriteStringBoolOp(property.Name, (TypeBoolOp<string>)property.GetValue(myObject));
                //TypeBoolOp<int> enabled
                else if (property.PropertyType == typeof(TypeBoolOp<int>))
                {
                    if (persist is SerializeIndexProperty)
                        xmlSection.WriteIndexBoolOp(property.Name, (TypeBoolOp<int>)property.GetValue(myObject));
                    else
                        xmlSection.WriteIntBoolOp(property.Name, (TypeBoolOp<int>)property.GetValue(myObject));
                }
                //TypeBoolOp<double> enabled
                else if (property.PropertyType == typeof(TypeBoolOp<double>))
                    xmlSection.WriteDoubleBoolOp(property.Name, (TypeBoolOp<double>)property.GetValue(myObject));
                else if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(TypeBoolOp<>) && property.PropertyType.GetGenericArguments()[0].IsEnum)
                {
                    // Enum-valued wrappers are copied into TypeBoolOp<int> and written with the
                    // int writer. If the wrapper's Value is not an enum at run time, nothing is
                    // written for the property.
                    var xx = (ITypeBoolOp)property.GetValue(myObject);
                    if (xx.Value.GetType().IsEnum)
                        xmlSection.WriteIntBoolOp(property.Name, new TypeBoolOp<int>(xx));
                }
                else if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(TypeBool<>) && property.PropertyType.GetGenericArguments()[0].IsEnum)
                {
                    // This is the same conversion as above for TypeBool<TEnum>, written through
                    // WriteIntBool.
                    var xx = (ITypeBool)property.GetValue(myObject);
                    if (xx.Value.GetType().IsEnum)
                        xmlSection.WriteIntBool(property.Name, new TypeBool<int>(xx));
                }
                #region generic list

                else if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var argType = property.PropertyType.GetGenericArguments()[0];
                    // Items are added as children of the element named after the property, each
                    // named after the element type's Name, matching what Load's list branch reads.
                    var subNode = xmlSection.GetCreateNode(property.Name);

                    var list = (System.Collections.IList)property.GetValue(myObject);
                    if (list != null)
                    {
                        foreach (var item in list)
                        {
                            var itemNode = XmlDataHelper.AddNode(subNode, argType.Name);
                            if (argType == typeof(string))
                                itemNode.InnerText = (string)item;
                            else
                                Save(itemNode, item);
                        }
                    }
                }

                #endregion

                else
                {
                    // With a SectionType, the nested object's members go straight into the section
                    // node. Otherwise they go into a new child element named after the property,
                    // mirroring Load.
                    XmlNode propNode;
                    if (persist.SectionType != null)
                        propNode = xmlSection.Node;
                    else
                        propNode = XmlDataHelper.AddNode(xmlSection.Node, property.Name);

                    Save(propNode, property.GetValue(myObject));
                }
            }
        }

        /// <summary>
        /// Reads the identity fields and then runs the reflection walk on this. InternalName
        /// defaults to null, so an absent element clears it, while Id keeps its current value when
        /// absent. DisplayName is read after the walk, so an explicit DisplayName element wins over
        /// anything the walk assigned to it.
        /// </summary>
        public virtual void Load(XmlNode xmlConfigNode)
        {
            if (xmlConfigNode != null)
            {
                _InternalName = XmlDataHelper.ReadString(xmlConfigNode, "InternalName", null);
                _Id = XmlDataHelper.ReadString(xmlConfigNode, "Id", _Id);
            }

            object myObject = this;
            Load(xmlConfigNode, myObject);

            if (xmlConfigNode != null)
            {
                _DisplayName = XmlDataHelper.ReadString(xmlConfigNode, "DisplayName", _DisplayName);
            }
            // If no InternalName was found, the element's own name is used instead. For example,
            // loading from a Printer element with no InternalName child sets InternalName to
            // "Printer"; the "Configuration" root is excluded.
            if (string.IsNullOrEmpty(_InternalName) && xmlConfigNode.Name != "Configuration")
            {
                _InternalName = xmlConfigNode.Name;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Creates the symmetric algorithm: Rijndael, or AES where Rijndael cannot be created.
        /// </summary>
        /// <returns></returns>
        private static SymmetricAlgorithm GetEncryptionAlgorithm()
        {
            // With the default 128-bit block size, Rijndael given a 16-byte key computes AES-128.
            // Text encrypted by either algorithm can therefore be decrypted by the other.
            try
            {
                //will fail on FIPS compliant machines. When FIPS compliance mode is turned on then only FIPS complaint
                //algorithms can be used so it fails.
                return Rijndael.Create();
            }
            catch (Exception)
            {
                return Aes.Create();
            }
        }

        /// <summary>
        /// Encrypts or decrypts a string. Encryption turns UTF-16 bytes into Base64 ciphertext, and
        /// decryption turns Base64 back into UTF-16 text. A null or empty input returns an empty
        /// string in both directions. The key and IV are derived from the password with
        /// Rfc2898DeriveBytes and a constant salt. The same password therefore always yields the
        /// same key and IV, which lets Load decrypt what Save wrote.
        /// </summary>
        public static string EncryptDecryptString(bool bEncrypt, string inputString, string password)
        {
            string outputString = string.Empty;

            if (string.IsNullOrEmpty(inputString))
                return outputString;

            // When decrypting, Convert.FromBase64String throws FormatException if the stored text
            // is not valid Base64.
            var inputBin = bEncrypt
                ? new System.Text.UnicodeEncoding().GetBytes(inputString) 
                : Convert.FromBase64String(inputString);

            // The 16-byte key is held in an ErasableData scoped by using, so it is disposed when
            // the block ends.
            using (var erasableKey = new ErasableData(16))
            {
                var rfcBytes = new System.Security.Cryptography.Rfc2898DeriveBytes(password, System.Text.Encoding.ASCII.GetBytes("<SALT_PLACEHOLDER>"));
                erasableKey.Data = rfcBytes.GetBytes(16);

                SymmetricAlgorithm symmetricAlgorithm = GetEncryptionAlgorithm();

                symmetricAlgorithm.Key = erasableKey.Data;
                // A second GetBytes call continues the same derived byte stream. The IV is
                // therefore bytes 16 to 31, distinct from the key.
                symmetricAlgorithm.IV = rfcBytes.GetBytes(16);

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    CryptoStream cryptoStream = new CryptoStream(memoryStream, bEncrypt ? symmetricAlgorithm.CreateEncryptor() : symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Write);
                    cryptoStream.Write(inputBin, 0, inputBin.Length);
                    // FlushFinalBlock adds the padding on encrypt and checks and strips it on
                    // decrypt. Without it the last block would be lost. A wrong password can
                    // surface here as a CryptographicException.
                    cryptoStream.FlushFinalBlock();
                    cryptoStream.Close();

                    symmetricAlgorithm.Clear();
                    cryptoStream.Clear();

                    // MemoryStream.ToArray still works after closing the CryptoStream closes the
                    // memory stream.
                    byte[] outputBin = memoryStream.ToArray();

                    outputString = bEncrypt ? Convert.ToBase64String(outputBin) : System.Text.Encoding.Unicode.GetString(outputBin);
                }
            }


            return outputString;
        }

        #region properties for automation functionality

        /// <summary>
        /// Each reset helper returns false when the property type does not match. InitProperties
        /// chains them with || so the first matching helper sets the value and the rest are
        /// skipped.
        /// </summary>
        private static bool ResetDefValueEnumFieldUInt(object myObject, PropertyDescriptor property, DefaultValueAttribute defValAttr)
        {
            if (!property.PropertyType.IsEnum)
                return false;
            property.SetValue(myObject, defValAttr == null ? 0 : (int)defValAttr.Value);
            return true;
        }

        /// <summary>
        /// The type match is exact: an int? or short property does not match U = int. A
        /// DefaultValue is unboxed as U.
        /// </summary>
        private static bool ResetDefValueField<U>(object myObject, PropertyDescriptor property, DefaultValueAttribute defValAttr, U defaultValue)
        {
            if (property.PropertyType != typeof(U))
                return false;
            property.SetValue(myObject, defValAttr == null ? defaultValue : (U)defValAttr.Value);
            return true;
        }

        /// <summary>
        /// Assigns a new TypeBool&lt;U&gt; with only Value set. Its other members keep whatever the
        /// wrapper's parameterless constructor gives them.
        /// </summary>
        private static bool ResetDefValueFieldBoolTrueFalse<U>(object myObject, PropertyDescriptor property, DefaultValueAttribute defValAttr, U defaultValue)
        {
            if (property.PropertyType != typeof(TypeBool<U>))
                return false;
            property.SetValue(myObject,
                new TypeBool<U>()
                {
                    Value = defValAttr == null ? defaultValue : (U)defValAttr.Value
                });
            return true;
        }

        private static bool ResetDefValueFieldBoolEnumOpTrueFalse<U>(object myObject, PropertyDescriptor property, DefaultValueAttribute defValAttr, U defaultValue)
        {
            if (property.PropertyType != typeof(TypeBoolOp<U>))
                return false;
            property.SetValue(myObject,
                new TypeBoolOp<U>()
                {
                    Value = defValAttr == null ? defaultValue : (U)defValAttr.Value
                });
            return true;
        }

        /// <summary>
        /// Resets each property that has SerializeProperty or DefaultValue to its DefaultValue, or
        /// to 0, empty or false. Enums are tried first, then the primitive types and the wrapper
        /// types. Properties of other types, such as DateTime, lists or nested objects, are left
        /// unchanged.
        /// </summary>
        public static void InitProperties(object myObject)
        {
            #region property info

            System.ComponentModel.PropertyDescriptorCollection propertyDescriptorCollection = System.ComponentModel.TypeDescriptor.GetProperties(myObject);

            foreach (PropertyDescriptor property in propertyDescriptorCollection)
            {
                var defValAttr = (DefaultValueAttribute)property.Attributes[typeof(DefaultValueAttribute)];

                var persist = (SerializeProperty)property.Attributes[typeof(SerializeProperty)];
                if (persist == null && defValAttr == null)
                    continue;
                #endregion

                if (ResetDefValueEnumFieldUInt(myObject, property, defValAttr)
                    || ResetDefValueField(myObject, property, defValAttr, (int)0)
                    || ResetDefValueField(myObject, property, defValAttr, (long)0)
                    || ResetDefValueField(myObject, property, defValAttr, (double)0)
                    || ResetDefValueField(myObject, property, defValAttr, string.Empty)
                    || ResetDefValueField(myObject, property, defValAttr, false)
                    || ResetDefValueFieldBoolTrueFalse(myObject, property, defValAttr, (int)0)
                    || ResetDefValueFieldBoolTrueFalse(myObject, property, defValAttr, (double)0)
                    || ResetDefValueFieldBoolTrueFalse(myObject, property, defValAttr, string.Empty)
                    || ResetDefValueFieldBoolEnumOpTrueFalse(myObject, property, defValAttr, (int)0)
                    || ResetDefValueFieldBoolEnumOpTrueFalse(myObject, property, defValAttr, (double)0)
                    || ResetDefValueFieldBoolEnumOpTrueFalse(myObject, property, defValAttr, string.Empty)
                )
                    continue;
                else if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(TypeBoolOp<>) && property.PropertyType.GetGenericArguments()[0].IsEnum)
                {
                    // Enum-valued wrappers are built with their parameterless constructor and
                    // given their Value as object. Without a DefaultValue a boxed int 0 is
                    // assigned, so the wrapper's Value setter must accept an int.
                    var obo = (ITypeBoolOp)Activator.CreateInstance(property.PropertyType);
                    obo.Value = defValAttr == null ? (object)0 : defValAttr.Value;
                    property.SetValue(myObject, obo);
                }
                else if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(TypeBool<>) && property.PropertyType.GetGenericArguments()[0].IsEnum)
                {
                    var obo = (ITypeBool)Activator.CreateInstance(property.PropertyType);
                    obo.Value = defValAttr == null ? (object)0 : defValAttr.Value;
                    property.SetValue(myObject, obo);
                }
            }
        }

        /// <summary>
        /// Lets a derived class apply the attribute defaults to itself, for example from its
        /// constructor.
        /// </summary>
        protected void InitProperties()
        {
            InitProperties(this);
        }

        /// <summary>
        /// Property descriptors are fetched once and cached in _PropList. Later lookups by name
        /// reuse them.
        /// </summary>
        public System.ComponentModel.PropertyDescriptorCollection PropertyList
        {
            get
            {
                if (_PropList == null)
                    _PropList = System.ComponentModel.TypeDescriptor.GetProperties(this);

                return _PropList;
            }
        }

        /// <summary>
        /// The lookup is case-sensitive because ignoreCase is false. An unknown name returns null
        /// rather than throwing.
        /// </summary>
        public object GetPropertyValue(string propertyName)
        {
            var prop = this.PropertyList.Find(propertyName, false);
            if (prop != null)
                return prop.GetValue(this);

            return null;
        }

        private object GetBackObjectProperty(object myObject, string propertyName, PropertyDescriptorCollection pdc)
        {
            var pd = pdc.Find(propertyName, false);
            if (pd != null)
                return pd.GetValue(myObject);
            return null;
        }

        /// <summary>
        /// Reads a wrapper property by name and extracts its Enabled and Value members by name.
        /// This works for any wrapper exposing them; the (bool) unboxing requires an Enabled
        /// member.
        /// </summary>
        public object GetPropertyValue(string propertyName, out bool enabled)
        {
            enabled = false;
            var property = this.GetPropertyValue(propertyName);
            object myObject = property;
            var pdc = System.ComponentModel.TypeDescriptor.GetProperties(property);

            enabled = (bool)GetBackObjectProperty(myObject, "Enabled", pdc);
            return GetBackObjectProperty(myObject, "Value", pdc);
        }

        /// <summary>
        /// Like the overload above, it also reads Operator and Unit, each unboxed as int. The
        /// wrapper must expose all four members.
        /// </summary>
        public object GetPropertyValue(string propertyName, out bool enabled, out int operatorIndex, out int unit)
        {
            enabled = false;
            operatorIndex = 0;
            unit = 0;
            var property = this.GetPropertyValue(propertyName);
            object myObject = property;
            var pdc = System.ComponentModel.TypeDescriptor.GetProperties(property);

            enabled = (bool)GetBackObjectProperty(myObject, "Enabled", pdc);
            operatorIndex = (int)GetBackObjectProperty(myObject, "Operator", pdc);
            unit = (int)GetBackObjectProperty(myObject, "Unit", pdc);
            return GetBackObjectProperty(myObject, "Value", pdc);
        }

        /// <summary>
        /// A name not found among the properties is ignored.
        /// </summary>
        public void SetPropertyValue(string propertyName, object value)
        {
            var prop = this.PropertyList.Find(propertyName, false);
            if (prop != null)
                prop.SetValue(this, value);
        }

        /// <summary>
        /// Replaces the whole wrapper with a new instance instead of changing the existing one.
        /// Members not set here keep the constructor's defaults, and names the wrapper lacks are
        /// skipped.
        /// </summary>
        public void SetPropertyValue(string propertyName, bool enabled, object value)
        {
            var prop = this.PropertyList.Find(propertyName, false);
            if (prop != null)
            {
                var tmp = Activator.CreateInstance(prop.PropertyType);
                var tmpPropList = System.ComponentModel.TypeDescriptor.GetProperties(prop.PropertyType);
                SetBackObjectProperty(tmp, "Enabled", enabled, tmpPropList);
                SetBackObjectProperty(tmp, "Value", value, tmpPropList);
                prop.SetValue(this, tmp);
            }
        }

        private void SetBackObjectProperty(object tmp, string propertyName, object value, PropertyDescriptorCollection tmpProp)
        {
            var pd = tmpProp.Find(propertyName, false);
            if (pd != null)
                pd.SetValue(tmp, value);
        }

        /// <summary>
        /// As above, this also sets Operator and Unit before the new wrapper is assigned to the
        /// property.
        /// </summary>
        public void SetPropertyValue(string propertyName, bool enabled, int operatorIndex, int unit, object value)
        {
            var prop = this.PropertyList.Find(propertyName, false);
            if (prop != null)
            {
                var tmp = Activator.CreateInstance(prop.PropertyType);
                var tmpPropList = System.ComponentModel.TypeDescriptor.GetProperties(prop.PropertyType);
                SetBackObjectProperty(tmp, "Enabled", enabled, tmpPropList);
                SetBackObjectProperty(tmp, "Value", value, tmpPropList);
                SetBackObjectProperty(tmp, "Operator", operatorIndex, tmpPropList);
                SetBackObjectProperty(tmp, "Unit", unit, tmpPropList);
                prop.SetValue(this, tmp);
            }
        }

        #endregion
        
        #region pubic methods

        private PropertyDescriptorCollection _PropList = null;

        /// <summary>
        /// InternalName starts empty rather than null. The instance Load can still set it to null
        /// when the XML has no InternalName element.
        /// </summary>
        protected ConfigurationBase()
        {
            _InternalName = string.Empty;
        }

        /// <summary>
        /// Locates the configuration node and calls the virtual Load(XmlNode), so derived overrides
        /// run for documents, files and strings alike.
        /// </summary>
        public virtual void Load(System.Xml.XmlDocument xmlConfiguration)
        {
            var node = XmlDataHelper.GetConfigurationNode(xmlConfiguration);
            this.Load(node);
        }

        public void Load(string xmlConfigurationPath)
        {
            System.Xml.XmlDocument xmlConfiguration = new System.Xml.XmlDocument();
            xmlConfiguration.Load(xmlConfigurationPath);

            this.Load(xmlConfiguration);
        }

        /// <summary>
        /// Always starts a new document, so nothing from an earlier save carries over.
        /// </summary>
        public void Save(out XmlDocument xmlConfigDoc)
        {
            xmlConfigDoc = new System.Xml.XmlDocument();
            XmlNode node = XmlDataHelper.GetCreateConfigurationNode(xmlConfigDoc);
            Save(node);
        }

        public void Save(string xmlConfigurationPath)
        {
            System.Xml.XmlDocument xmlConfigDoc;
            Save(out xmlConfigDoc);
            xmlConfigDoc.Save(xmlConfigurationPath);
        }

        public void LoadXml(string xml)
        {
            XmlDocument xmlConfiguration = new System.Xml.XmlDocument();
            xmlConfiguration.LoadXml(xml);

            this.Load(xmlConfiguration);
        }

        /// <summary>
        /// Same as Save(out XmlDocument) but returns the document's OuterXml text.
        /// </summary>
        public void SaveXml(out string xml)
        {
            XmlDocument xmlConfigDoc = new System.Xml.XmlDocument();
            this.Save(XmlDataHelper.GetCreateConfigurationNode(xmlConfigDoc));
            xml = xmlConfigDoc.OuterXml;
        }

        /// <summary>
        /// Writes the runtime type's full name as SelectedDocument, along with the identity fields,
        /// before the reflection walk writes the marked properties.
        /// </summary>
        public virtual void Save(XmlNode xmlConfigurationNode)
        {
            XmlDataHelper.WriteString(xmlConfigurationNode, "SelectedDocument", this.GetType().FullName);
            XmlDataHelper.WriteString(xmlConfigurationNode, "DisplayName", _DisplayName);
            XmlDataHelper.WriteString(xmlConfigurationNode, "InternalName", _InternalName);
            XmlDataHelper.WriteString(xmlConfigurationNode, "Id", _Id);

            object myObject = this;

            Save(xmlConfigurationNode, myObject);
        }

        #endregion
    }
}
