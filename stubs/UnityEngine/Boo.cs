// A stand-in for Boo's runtime: the one helper that the Boo-compiled scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// The two joined as text.
		public static string op_Addition(object lhs, object rhs)
		{
			return string.Concat(lhs, rhs);
		}
	}
}
