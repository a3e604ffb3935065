// Stand-in for Boo's runtime helpers (Boo.Lang.Runtime.RuntimeServices) that the compiled scripts call.
namespace Boo.Lang.Runtime {
    public static class RuntimeServices {
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
        // Numbers compare by value whatever their type, everything else (strings) by Equals.
        public static bool EqualityOperator(object lhs, object rhs) {
            if (lhs is System.IConvertible && rhs is System.IConvertible && !(lhs is string) && !(rhs is string)) return System.Convert.ToDouble(lhs) == System.Convert.ToDouble(rhs);
            return Equals(lhs, rhs);
        }
        public static object Coerce(object value, System.Type toType) => toType.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, toType);
    }
}
