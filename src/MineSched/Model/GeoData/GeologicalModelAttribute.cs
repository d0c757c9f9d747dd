/*
 * Describes one geological model attribute by a name, type and description that are set once in
 * the constructor. Attributes are ordered by these three strings in turn, using ordinal
 * comparison. Equality follows that ordering, and the hash uses only the name, so attributes that
 * are equal also hash alike.
 */
using System;

namespace MineSched.Model.GeoData
{
  [Serializable]
  public class GeologicalModelAttribute : IComparable<GeologicalModelAttribute>, INamedObject
  {
    private readonly string name;
    private readonly string type;
    private readonly string description;

    public GeologicalModelAttribute(string name, string type, string desc)
    {
      this.name = name;
      this.type = type;
      this.description = desc;
    }

    public string Name
    {
      get { return name; }
    }

    public string Type
    {
      get { return type; }
    }

    public string Description
    {
      get { return description; }
    }

    public override bool Equals(object obj)
    {
      var other = obj as GeologicalModelAttribute;
      return other != null && CompareTo(other) == 0;
    }

    public override int GetHashCode()
    {
      if (name == null)
        return 0;

      return name.GetHashCode();
    }

    /// <summary>
    /// True when the type is "real" or "float" in any letter case.
    /// </summary>
    public bool IsFloatType
    {
      get { return Type.Equals("real", StringComparison.InvariantCultureIgnoreCase)
          || Type.Equals("float", StringComparison.InvariantCultureIgnoreCase); }     
    }

    /// <summary>
    /// The name decides first, the type breaks a name tie and the description breaks a type tie;
    /// for example ("Fe","real","a") sorts before ("Fe","real","b").
    /// </summary>
    public int CompareTo(GeologicalModelAttribute other)
    {
      int code = string.CompareOrdinal(Name, other.Name);
      if (code == 0)
      {
        int code2 = string.CompareOrdinal(Type, other.Type);
        if (code2 == 0)
        {

          return string.CompareOrdinal(Description, other.Description);

        }
        else
        {
          return code2;
        }
      }
      else
      {
        return code;
      }
    }
    string INamedObject.Name
    {
      get { return name; }
    }
  }
}
