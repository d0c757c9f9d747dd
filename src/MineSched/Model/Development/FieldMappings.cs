/*
 * Holds a two-way lookup between external and internal fields, built once from a list of mappings
 * and only read afterwards. Each accepted mapping is indexed by its source name and by its target
 * name, so a lookup in either direction is a single dictionary hit.
 */
using System;

namespace MineSched.Model.Development
{
    public class FieldMappings
    {
        private readonly System.Collections.Generic.Dictionary<string, Field> externalToInternal = new System.Collections.Generic.Dictionary<string, Field>();
        private readonly System.Collections.Generic.Dictionary<string, Field> internalToExternal = new System.Collections.Generic.Dictionary<string, Field>();
        private readonly System.Collections.Generic.List<Mapping> mappings = new System.Collections.Generic.List<Mapping>();

        public FieldMappings()
        {
        }

        public FieldMappings(System.Collections.Generic.IEnumerable<Mapping> newMappings) 
        {
            // Mappings with a missing field or an empty name on either side are dropped from all
            // three collections. When two mappings share a name, the later one wins in the
            // dictionary while the list still keeps both.
            foreach (var m in newMappings)
            {
                if (m.From == null || m.To == null)
                    continue;

                if (String.IsNullOrEmpty(m.From.Name) || String.IsNullOrEmpty(m.To.Name))
                    continue;

                externalToInternal[m.From.Name] = m.To;
                internalToExternal[m.To.Name] = m.From;
                mappings.Add(m);
            }
        }

        public System.Collections.Generic.IEnumerable<Mapping> Mappings => mappings;

        public bool ImportOnlyFromFirstAndLastPoints { get; set; }

        public Field GetInternalField(Field external)
        {
            return GetInternalField(external.Name);
        }

        public Field GetInternalField(string external)
        {
            Field f;
            // A name with no mapping yields null rather than throwing; a null name makes the
            // dictionary throw.
            if (externalToInternal.TryGetValue(external, out f))
            {
                return f;
            }
            return null;
        }

        public Field GetExternalField(Field internalField)
        {
            return GetExternalField(internalField.Name);
        }

        public Field GetExternalField(string internalName)
        {
            Field f;
            if (internalToExternal.TryGetValue(internalName, out f))
            {
                return f;
            }
            return null;
        }

        public bool HasInternalField(Field field)
        {
            // Checks the internal-name keys, using Field's explicit conversion to string as the
            // lookup key.
            return internalToExternal.ContainsKey((string) field);
        }
    }
}
