namespace AutoMate.Plugins.Core.Binders.Array
{
    using System.Collections.Generic;

    /// <summary>
    /// The settings of a create array step.
    /// </summary>
    public class CreateArrayBinder
    {
        public string RArrayName { get; set; }
        public string Description { get; set; }
        public bool Private { get; set; }
        public bool Parameter { get; set; }
        public Dimension Dimension { get; set; }
        public int ROneRow { get; set; }
        public int RTwoRow { get; set; }
        public int RTwoCol { get; set; }
        public int RThreeRow { get; set; }
        public int RThreeCol { get; set; }
        public int RThreeDepth { get; set; }
        public VariableType VariableType { get; set; }
    }

    /// <summary>
    /// The settings of a redimension array step.
    /// </summary>
    public class ReDimArrayBinder
    {
        public string RArrayName { get; set; }
        public int RNewSize { get; set; }
    }

    /// <summary>
    /// The settings of a set array step.
    /// </summary>
    public class SetArrayBinder
    {
        public string RArrayName { get; set; }
        public List<PropertySetter> PropertyList { get; set; } = new List<PropertySetter>();
    }

    /// <summary>
    /// One element that a set array step sets: its index and its value.
    /// </summary>
    public class PropertySetter
    {
        public string Index { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// How many dimensions a new array has.
    /// </summary>
    public enum Dimension
    {
        One,
        Two,
        Three
    }

    /// <summary>
    /// The type of a new array's elements, as the step offers it.
    /// </summary>
    public enum VariableType
    {
        String,
        Boolean,
        Number
    }
}
