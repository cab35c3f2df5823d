/*
 * Declares three plist format options, Auto, Binary and Xml, numbered 0 to 2.
 */
namespace PlistCS {
	public enum plistType {
		Auto, Binary, Xml
	}
}
