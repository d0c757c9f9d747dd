using System;

namespace MineSched.Model.Development
{
    /// <summary>
    /// A field of imported design data or of the scenario, known by its name; fields of the same
    /// name are equal.
    /// </summary>
    public class Field
    {
        public Field(string name)
        {
            Name = name ?? String.Empty;
        }

        public string Name { get; private set; }

        public static explicit operator string(Field field)
        {
            return field == null ? null : field.Name;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Field;
            return other != null && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
