// Stand-in for the Boo runtime (Boo.Lang.Runtime), which no registry here serves: the two services
// that the scripts call, done by reflection and string concatenation.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// A null target throws, as a missing component does.
		public static object SetProperty(object target, string name, object value)
		{
			target.GetType().GetProperty(name).SetValue(target, value);
			return value;
		}

		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
	}
}
