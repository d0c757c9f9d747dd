using System.Collections.Generic;

namespace MineSched.Model
{
    /// <summary>
    /// A named material movement; its preview definition gives the material class that preview
    /// material moves as.
    /// </summary>
    public class MaterialMovementDefinition : INamedObject
    {
        public string Name { get; set; }

        public MaterialMovementPreviewDefinition PreviewDefinition { get; set; } = new MaterialMovementPreviewDefinition();
    }

    public class MaterialMovementPreviewDefinition
    {
        public MaterialClassDefinition MaterialClass { get; set; }
    }

    /// <summary>
    /// Material movement definitions by name; reading a name that is not held gives null.
    /// </summary>
    public class MaterialMovementDefinitions : Dictionary<string, MaterialMovementDefinition>
    {
        public new MaterialMovementDefinition this[string name]
        {
            get
            {
                MaterialMovementDefinition definition;
                TryGetValue(name, out definition);
                return definition;
            }
            set { base[name] = value; }
        }
    }
}
