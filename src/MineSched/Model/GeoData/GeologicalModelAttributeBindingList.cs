/*
 * Adds lookup by attribute name to a fixed binding list of geological model attributes.
 */
using System;

namespace MineSched.Model.GeoData
{
  [Serializable()]
  public class GeologicalModelAttributeBindingList : FixedBindingList<GeologicalModelAttribute>
  {
    public new GeologicalModelAttribute this[string name]
    {
      get
      {
        // Returns the first attribute whose name matches, ignoring case under the current culture,
        // or null when none matches.
        foreach (GeologicalModelAttribute attribute in this)
        {
          if (attribute.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
            return attribute;
        }
        return null;
      }
    }
  }
}
