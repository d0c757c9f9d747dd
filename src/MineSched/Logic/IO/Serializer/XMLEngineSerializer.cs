/*
 * Turns values into an XML tree by reflection and collects them under one root element. Each
 * Serialize call adds one child, built by SerializeValue, which picks a form by runtime type: text
 * for primitives, strings, dates and enums; nested elements for lists, dictionaries and other
 * objects. List items, dictionary keys and values, and object fields all pass back through
 * SerializeValue, so nesting of any depth is handled by recursion. An object's fields are written
 * only when IsAssignedObjectID reports false for it; otherwise just its type and id are written.
 * The tree stays in memory until Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;
using System.IO;
using System.Globalization;

namespace MineSched.Logic.IO.Serializer
{
    /// <summary>
    /// Builds an XML tree in memory and writes it to the writer only on Dispose; the writer is
    /// owned and disposed here.
    /// </summary>
    public class XMLEngineSerializer : MineSched.Util.IO.EngineSerializerBase, IDisposable
    {
        /// <summary>
        /// Created with an empty root element in the constructor; every Serialize call adds to its
        /// root.
        /// </summary>
        private XDocument Document;

        private XElement SerializeObject(string objectName, Object objectToSerialize)
        {
            XElement retval;
            // Null objects and null plain values serialize differently: objects get state="null",
            // values an empty element.
            if (objectToSerialize == null) {
                retval = new XElement(objectName, new XAttribute("state", "null"));
            }
            else if (!IsAssignedObjectID(objectToSerialize)) {
                // Only the short type name is recorded, without namespace or assembly.
                retval = new XElement(
                    objectName, 
                    new XAttribute("type", objectToSerialize.GetType().Name), 
                    new XAttribute("state", "new"),  
                    new XAttribute("id", GetObjectID(objectToSerialize) ));
                Type t = objectToSerialize.GetType();
                // Only public instance fields are written; properties and private state are not.
                FieldInfo[] fields = t.GetFields();
                // Each field value goes through SerializeValue, so fields that are lists,
                // dictionaries or objects nest their own elements inside this one.
                foreach(var metadataField in fields) {
                    retval.Add(SerializeValue(metadataField.Name, metadataField.GetValue(objectToSerialize)));
                }
            }
            else {
                // An object with an assigned ID gets no field elements, only its type and id.
                retval = new XElement(
                    objectName,
                    new XAttribute("type", objectToSerialize.GetType().Name),
                    new XAttribute("state", "predefined"),
                    new XAttribute("id", GetObjectID(objectToSerialize)));
            }

            return retval;
        }

        private XElement SerializeList(string listName, System.Collections.IList listToSerialize)
        {
            // A null list and an empty list give the same element, with a type attribute and no
            // children.
            XElement retval = new XElement(listName, new XAttribute("type", "list"));
            if (listToSerialize != null) {
                int idx = 0;
                foreach(Object item in listToSerialize) {
                    XElement itemElem = SerializeValue("element", item);
                    // The idx attribute records element order so a reader need not rely on
                    // document order.
                    itemElem.Add(new XAttribute("idx", idx++));
                    retval.Add(itemElem);
                }
            }
            return retval;
        }

        private XElement SerializeDictionary(string dictionaryName, System.Collections.IDictionary dictionaryToSerialize)
        {
            XElement retval = new XElement(dictionaryName, new XAttribute("type", "dictionary"));
            if (dictionaryToSerialize != null) {
                foreach(Object key in dictionaryToSerialize.Keys) {
                    // Each entry becomes a pair element holding key and value children, in the
                    // dictionary's enumeration order.
                    XElement element = new XElement("pair");
                    element.Add(SerializeValue("key", key));
                    element.Add(SerializeValue("value", dictionaryToSerialize[key]));
                    retval.Add(element);
                }
            }
            return retval;
        }

        private XElement SerializeValue(string valueName, Object value)
        {
            Type t;
            XElement retval;

            // Null is handled here, so SerializeObject is never given null through this method.
            if (value == null) {
                retval = new XElement(valueName);
            }
            else {
                t = value.GetType();
                // Primitive values are written with the invariant culture; floating point values
                // use the round-trip format.
                if (t.IsPrimitive || t == typeof(Decimal)) {
                    string text;
                    if (value is double) {
                        text = ((double)value).ToString("R", CultureInfo.InvariantCulture);
                    }
                    else if (value is float) {
                        text = ((float)value).ToString("R", CultureInfo.InvariantCulture);
                    }
                    else {
                        // Covers the other primitives and decimal, e.g. true becomes "True" and 12
                        // becomes "12".
                        text = Convert.ToString(value, CultureInfo.InvariantCulture);
                    }
                    retval = new XElement(valueName, new XAttribute("type", t.Name), text);
                }
                else if (t == typeof(String)) {
                    // The string becomes the element's text; XElement escapes characters such as
                    // "<" and "&".
                    retval = new XElement(valueName, new XAttribute("type", "string"), value);
                }
                else if (t == typeof(DateTime)) {
                    // A fixed invariant pattern to the second, e.g. "2020 01 05 13 04 09";
                    // fractional seconds and Kind are lost.
                    retval = new XElement(valueName, new XAttribute("type", "datetime"), ((DateTime)value).ToString("yyyy MM dd HH mm ss", CultureInfo.InvariantCulture));
                }
                else if (t.IsEnum) {
                    // Enum.GetName returns null for a value matching no single named member, such
                    // as a combination of flags, and then the element has no text.
                    retval = new XElement(valueName, new XAttribute("type", "enum"), Enum.GetName(t, value));
                }
                else if (typeof(System.Collections.IList).IsAssignableFrom(value.GetType())) {
                    retval = (SerializeList(valueName, (System.Collections.IList)value));
                }
                else if (typeof(System.Collections.IDictionary).IsAssignableFrom(value.GetType())) {
                    retval = (SerializeDictionary(valueName, (System.Collections.IDictionary)value));
                }
                else {
                    retval = SerializeObject(valueName, value);
                }
            }

            return retval;
        }

        /// <summary>
        /// Each call appends another child under the root, so several calls may use the same
        /// element name.
        /// </summary>
        public void Serialize(string elementName, Object objectToSerialize)
        {
            this.Root.Add(SerializeValue(elementName, objectToSerialize));
        }

        /// <summary>
        /// The writer goes to the base class; the document starts with just an element named
        /// rootName.
        /// </summary>
        public XMLEngineSerializer(TextWriter writer, string rootName)
            : base(writer)
        {
            this.Document = new XDocument(new XElement(rootName));
        }

        public void Dispose()
        {
            // Nothing is written if the writer is already gone.
            if (this.writer != null && this.Root != null) {
                // The whole tree is written in one step, so nothing reaches the writer until
                // Dispose runs.
                Document.Save(this.writer);
            }
            if (this.writer != null) {
                this.writer.Dispose();
            }
        }

        /// <summary>
        /// The root element of Document, which Serialize adds to and Dispose checks before saving.
        /// </summary>
        public XElement Root
        {
            get {
                return Document.Root;
            }
        }

    }
}
