/*
 * Holds one value of type T, fixed at construction, and exposes it read-only through IArgument<T>.
 */
namespace VelnoRex.Revit.ExcelReader.Utils {
	class Argument<T> : IArgument<T> {

		#region Constructor
		public Argument(T value) {

			_value = value;
		}

		#endregion Constructor

		#region Properties
		/// <summary>
		/// Explicit implementation, so Value is readable only through an IArgument&lt;T&gt;
		/// reference, not an Argument&lt;T&gt; variable.
		/// </summary>
		T IArgument<T>.Value {
			get {
				return _value;
			}
		}

		#endregion Properties

		#region Fields
		T _value;
		#endregion Fields
	}
}
