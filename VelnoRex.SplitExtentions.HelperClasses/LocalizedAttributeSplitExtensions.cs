/*
 * Attribute that keeps a lookup key as its base description and rebuilds the description on each
 * read from Localization.GetString, wrapped in prefix and postfix.
 */
using System.ComponentModel;

using Ac.Mui;


namespace VelnoRex.SplitExtentions.HelperClasses {
	public class LocalizedAttributeSplitExtensions : DescriptionAttribute {
		string _defaultValue;
		string _postfix;
		string _prefix;


		public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue,
			string prefix, string postfix) : base(displayNameKey) {
			_defaultValue = defaultValue;
			_prefix = prefix;
			_postfix = postfix;
		}

		public LocalizedAttributeSplitExtensions(string displayNameKey, string defaultValue) :
			this(displayNameKey, defaultValue, "", "") { }

		public override string Description {
			// Reads the key through DescriptionValue, since reading Description here would recurse
			// into this override.
			get { return _prefix + Localization.GetString(DescriptionValue, _defaultValue) + _postfix; }
		}
	}
}
