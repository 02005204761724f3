// Stand-in for the Boo language runtime that scripts converted from Boo still name.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(object left, object right) => string.Concat(left, right);
	}
}
