/*
 * Holds the single component id used in lookups and error messages.
 */
namespace VelnoRex.Revit.Documentation
{
    internal class CurrentComponentId
    {
        public static string Id = "BD838221-B785-4556-A80C-0012E44EEDC5";
    }
}
