/*
 * A read-only record of container name, target name and resource, built by the XML and assembly
 * loaders and consumed by Load and SetResources; both names pass through
 * RuntimeResourcesContainer.AdjustNames before being stored.
 */
using MineSched.Util;
using MineSched.Util.Localization;
using MineSched.Util.Dratato;

namespace MineSched.Util.RuntimeResources
{ 
  public class ResourceEntry
  {
    private string container;
    private string target;
    private RuntimeResource resource;

    public ResourceEntry(string container, string target, RuntimeResource resource)
    {
      RuntimeResourcesContainer.AdjustNames(ref container, ref target);
      this.container = container;
      this.target = target;
      this.resource = resource;
    }

    public string Container { get { return container; } }
    public string Target { get { return target; } }
    public RuntimeResource Resource { get { return resource; } }
  }
}
