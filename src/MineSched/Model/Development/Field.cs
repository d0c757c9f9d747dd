using System;

namespace MineSched.Model.Development
{
    /// <summary>
    /// A field of imported design data or of the scenario, known by its name (fields of the same
    /// name are equal), with the type of value it holds. The static fields are the heading
    /// properties design strings can be mapped to.
    /// </summary>
    public class Field
    {
        public static readonly Field NAME = new Field("Name", typeof(string));
        public static readonly Field WIDTH = new Field("Width", typeof(decimal));
        public static readonly Field HEIGHT = new Field("Height", typeof(decimal));
        public static readonly Field DENSITY = new Field("Density", typeof(decimal));
        public static readonly Field PROFILE = new Field("Profile", typeof(string));
        public static readonly Field MANUAL_PREVIOUS = new Field("ManualPrevious", typeof(string));
        public static readonly Field MANUAL_NEXT = new Field("ManualNext", typeof(string));

        /// <summary>The heading properties, in the order they are offered for mapping.</summary>
        public static readonly Field[] ALL_FIELDS = { NAME, WIDTH, HEIGHT, DENSITY, PROFILE, MANUAL_PREVIOUS, MANUAL_NEXT };

        public Field(string name) : this(name, typeof(string))
        {
        }

        public Field(string name, Type type)
        {
            Name = name ?? String.Empty;
            Type = type;
        }

        public string Name { get; private set; }

        public Type Type { get; private set; }

        public static implicit operator string(Field field)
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
