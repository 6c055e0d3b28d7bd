/*
 * A generic contract that exposes a single read-only typed Value.
 */
namespace VelnoRex.Revit.ExcelReader.Utils {
	interface IArgument<T> {
		T Value { get; }
	}
}
