namespace MineSched.Model.Development
{
    /// <summary>
    /// Maps an imported field (From) to a field of the scenario (To); To is null while unmapped.
    /// </summary>
    public class Mapping
    {
        public Mapping(Field from, Field to)
        {
            From = from;
            To = to;
        }

        public Field From { get; set; }

        public Field To { get; set; }
    }
}
