/*
 * Holds the array steps' message texts as constants; the create texts grow from one to three size
 * placeholders with the array's dimensions.
 */
namespace AutoMate.Resources.Plugins.Variable
{
    /// <summary>
    /// The messages of the core plugin's array steps.
    /// </summary>
    public static class R
    {
        /// <summary>
        /// Carries no placeholder; by this text, -1 is the smallest size allowed.
        /// </summary>
        public const string ArrayRedimFail = "An array cannot be redimensioned to a size below -1.";
        public const string CreateArrayOne_f = "Creating array \"{0}\" with {1} rows.";
        public const string CreateArrayThree_f = "Creating array \"{0}\" with {1} rows, {2} columns and a depth of {3}.";
        public const string CreateArrayTwo_f = "Creating array \"{0}\" with {1} rows and {2} columns.";
        public const string ReDimArray_f = "Redimensioning array \"{0}\" to {1} elements.";
        public const string SetArray_f = "Setting elements of array \"{0}\".";
        public const string SetVariable_f = "Setting \"{0}\".";
    }
}
