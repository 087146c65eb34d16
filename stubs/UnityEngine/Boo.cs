// Stand-in for Boo's runtime helpers, which Unity ships for scripts converted from UnityScript.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
		public static bool UnboxBoolean(object value) => (bool)value;
		public static string op_Addition(string lhs, int rhs) => lhs + rhs;
	}
}
