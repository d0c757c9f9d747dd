/*
 * Pairs a resource with a start and an end time. All three properties can be set publicly, and
 * nothing checks End against Start.
 */
namespace MineSched.Results.Types.ResourceTypes
{
    [System.Serializable]
    public class ResourceWorkingTime
    {
        public Resource Resource { get; set; }
        public System.DateTime Start { get; set; }
        public System.DateTime End { get; set; }
    }
}
