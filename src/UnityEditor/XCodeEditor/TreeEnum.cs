/*
 * Six path base kinds, ABSOLUTE through SOURCE_ROOT, numbered 0 to 5.
 */
namespace UnityEditor.XCodeEditor
{
	public enum TreeEnum
	{
		ABSOLUTE,
		GROUP,
		BUILT_PRODUCTS_DIR,
		DEVELOPER_DIR,
		SDKROOT,
		SOURCE_ROOT,
	}
}
