// Stand-in for the Boo.Lang and UnityScript.Lang runtimes that UnityScript-compiled code calls: written for this project from its callers, no Boo/UnityScript code.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Boo.Lang
{
    [Serializable]
    public abstract class AbstractGeneratorEnumerator : IEnumerator
    {
        protected int _state;
        protected object _current;

        public object Current { get { return _current; } }

        public void Reset() { _state = 0; _current = null; }

        public abstract bool MoveNext();

        protected bool Yield(int state, object value)
        {
            _state = state;
            _current = value;
            return true;
        }
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        const BindingFlags AnyInstance = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        const BindingFlags AnyStatic = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        // ---- operators ----

        public static string op_Addition(string lhs, string rhs) { return string.Concat(lhs, rhs); }
        public static string op_Addition(string lhs, object rhs) { return string.Concat(lhs, ToStr(rhs)); }
        public static string op_Addition(object lhs, string rhs) { return string.Concat(ToStr(lhs), rhs); }

        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            if (operatorName == "op_Addition" && (lhs is string || rhs is string))
                return string.Concat(ToStr(lhs), ToStr(rhs));
            if (lhs != null && rhs != null && IsNumeric(lhs.GetType()) && IsNumeric(rhs.GetType()))
                return NumericOperator(operatorName, lhs, rhs);
            object result;
            if (TryUserOperator(operatorName, lhs, rhs, out result)) return result;
            throw new InvalidOperationException("Operator " + operatorName + " cannot be used with operands of type '"
                + (lhs == null ? "null" : lhs.GetType().FullName) + "' and '" + (rhs == null ? "null" : rhs.GetType().FullName) + "'.");
        }

        // Computed in double, the result converted back by rank; integer division and modulus truncate toward zero.
        static object NumericOperator(string op, object lhs, object rhs)
        {
            int rank = Math.Max(Rank(lhs.GetType()), Rank(rhs.GetType()));
            // Every numeric operator here is computed in double and cast back, so long values
            // beyond 2^53 lose precision. The typed arithmetic of the Boo runtime keeps them
            // exact.
            double a = Convert.ToDouble(lhs, CultureInfo.InvariantCulture), b = Convert.ToDouble(rhs, CultureInfo.InvariantCulture), r;
            switch (op)
            {
                case "op_Addition": r = a + b; break;
                case "op_Subtraction": r = a - b; break;
                case "op_Multiply": r = a * b; break;
                case "op_Division": r = rank >= 2 ? a / b : Math.Truncate(a / IntDivisor(b)); break;
                case "op_Modulus": r = a % (rank >= 2 ? b : IntDivisor(b)); break;
                case "op_LessThan": return a < b;
                case "op_LessThanOrEqual": return a <= b;
                case "op_GreaterThan": return a > b;
                case "op_GreaterThanOrEqual": return a >= b;
                case "op_Equality": return a == b;
                case "op_Inequality": return a != b;
                default: throw new InvalidOperationException("Operator " + op + " is not supported on numbers.");
            }
            switch (rank)
            {
                case 3: return r;
                case 2: return (float)r;
                case 1: return (long)r;
                default: return unchecked((int)(long)r);
            }
        }

        static double IntDivisor(double b)
        {
            if (b == 0) throw new DivideByZeroException();
            return b;
        }

        // 0 int (and smaller), 1 long, 2 float, 3 double/decimal
        static int Rank(Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.UInt32: return 1;
                case TypeCode.Single: return 2;
                case TypeCode.Double: case TypeCode.Decimal: return 3;
                default: return 0;
            }
        }

        static bool TryUserOperator(string op, object lhs, object rhs, out object result)
        {
            object[] args = { lhs, rhs };
            MethodInfo best = null;
            int bestCost = int.MaxValue;
            foreach (object side in args)
            {
                if (side == null) continue;
                foreach (MethodInfo m in side.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
                {
                    if (m.Name != op) continue;
                    int c = CallCost(m, args);
                    if (c >= 0 && c < bestCost) { best = m; bestCost = c; }
                }
            }
            result = best == null ? null : Call(best, null, args);
            return best != null;
        }

        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (ReferenceEquals(lhs, rhs)) return true;
            if (lhs != null && rhs != null && IsNumeric(lhs.GetType()) && IsNumeric(rhs.GetType()))
                return (bool)NumericOperator("op_Equality", lhs, rhs);
            object result;
            if (TryUserOperator("op_Equality", lhs, rhs, out result) && result is bool) return (bool)result;
            if (lhs == null || rhs == null) return false;
            return lhs.Equals(rhs);
        }

        public static bool ToBool(object value)
        {
            if (value == null) return false;
            if (value is bool) return (bool)value;
            Type t = value.GetType();
            if (IsNumeric(t)) return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0.0;
            MethodInfo conv = FindImplicit(t, typeof(bool));
            if (conv != null) return (bool)Call(conv, null, new object[] { value });
            return true;
        }

        public static float UnboxSingle(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }

        public static int UnboxInt32(object value) { return Convert.ToInt32(value, CultureInfo.InvariantCulture); }

        // ---- members ----

        public static object GetProperty(object target, string name)
        {
            MemberInfo m = FindMember(target, name);
            object owner = IsStaticMember(m) ? null : target;
            var p = m as PropertyInfo;
            if (p != null) return Call(() => p.GetValue(owner, null));
            return ((FieldInfo)m).GetValue(owner);
        }

        public static object SetProperty(object target, string name, object value)
        {
            MemberInfo m = FindMember(target, name);
            object owner = IsStaticMember(m) ? null : target;
            var p = m as PropertyInfo;
            if (p != null)
            {
                object v = Coerce(value, p.PropertyType);
                Call(() => { p.SetValue(owner, v, null); return null; });
            }
            else
            {
                var f = (FieldInfo)m;
                f.SetValue(owner, Coerce(value, f.FieldType));
            }
            return value;
        }

        public static object Invoke(object target, string name, object[] args)
        {
            if (target == null) throw new NullReferenceException("Cannot invoke '" + name + "' on null.");
            args = args ?? new object[0];
            var type = target as Type;
            MethodInfo m = type != null ? ResolveMethod(type.GetMethods(AnyStatic), name, args) : null;
            if (m == null) m = ResolveMethod(target.GetType().GetMethods(AnyInstance), name, args);
            if (m == null) throw new MissingMethodException(type != null ? type.FullName : target.GetType().FullName, name);
            return Call(m, m.IsStatic ? null : target, args);
        }

        public static object GetSlice(object target, string name, object[] args)
        {
            object obj = string.IsNullOrEmpty(name) ? target : GetProperty(target, name);
            if (obj == null) throw new NullReferenceException("Cannot index null.");
            if (args.Length == 1 && args[0] != null && IsNumeric(args[0].GetType()))
            {
                int i = Convert.ToInt32(args[0], CultureInfo.InvariantCulture);
                var s = obj as string;
                if (s != null) return s[i];
                var list = obj as IList;
                if (list != null) return list[i];
            }
            var dict = obj as IDictionary;
            if (dict != null && args.Length == 1) return dict[args[0]];
            PropertyInfo best = null;
            int bestCost = int.MaxValue;
            foreach (PropertyInfo p in obj.GetType().GetProperties(AnyInstance))
            {
                ParameterInfo[] ps = p.GetIndexParameters();
                if (ps.Length == 0 || p.GetGetMethod(true) == null) continue;
                int c = CallCost(p.GetGetMethod(true), args);
                if (c >= 0 && c < bestCost) { best = p; bestCost = c; }
            }
            if (best == null) throw new MissingMemberException(obj.GetType().FullName, "Item");
            return Call(best.GetGetMethod(true), obj, args);
        }

        // ---- helpers shared with UnityScript.Lang ----

        internal static bool IsNumeric(Type t)
        {
            TypeCode c = Type.GetTypeCode(t);
            return c >= TypeCode.SByte && c <= TypeCode.Decimal;
        }

        static string ToStr(object o) { return o == null ? "" : Convert.ToString(o, CultureInfo.InvariantCulture); }

        static bool IsStaticMember(MemberInfo m)
        {
            var p = m as PropertyInfo;
            if (p != null) return (p.GetGetMethod(true) ?? p.GetSetMethod(true)).IsStatic;
            return ((FieldInfo)m).IsStatic;
        }

        static MemberInfo FindMember(object target, string name)
        {
            if (target == null) throw new NullReferenceException("Cannot access '" + name + "' on null.");
            var type = target as Type;
            MemberInfo m = type != null ? FindMember(type, name, BindingFlags.Static) : null;
            if (m == null) m = FindMember(target.GetType(), name, BindingFlags.Instance);
            if (m == null) throw new MissingMemberException(target.GetType().FullName, name);
            return m;
        }

        static MemberInfo FindMember(Type t, string name, BindingFlags kind)
        {
            BindingFlags flags = kind | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (; t != null; t = t.BaseType)
            {
                foreach (PropertyInfo p in t.GetProperties(flags))
                    if (p.Name == name && p.GetIndexParameters().Length == 0) return p;
                FieldInfo f = t.GetField(name, flags);
                if (f != null) return f;
            }
            return null;
        }

        static MethodInfo ResolveMethod(MethodInfo[] methods, string name, object[] args)
        {
            MethodInfo best = null;
            int bestCost = int.MaxValue;
            foreach (MethodInfo m in methods)
            {
                if (m.Name != name || m.ContainsGenericParameters) continue;
                int c = CallCost(m, args);
                if (c < 0) continue;
                if (c < bestCost || (c == bestCost && m.DeclaringType.IsSubclassOf(best.DeclaringType))) { best = m; bestCost = c; }
            }
            return best;
        }

        static int CallCost(MethodInfo m, object[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length != args.Length) return -1;
            int total = 0;
            for (int i = 0; i < ps.Length; i++)
            {
                int c = Cost(args[i], ps[i].ParameterType);
                if (c < 0) return -1;
                total += c;
            }
            return total;
        }

        internal static object Call(MethodInfo m, object target, object[] args)
        {
            ParameterInfo[] ps = m.GetParameters();
            var converted = new object[args.Length];
            for (int i = 0; i < args.Length; i++) converted[i] = Coerce(args[i], ps[i].ParameterType);
            return Call(() => m.Invoke(target, converted));
        }

        static object Call(Func<object> f)
        {
            try { return f(); }
            catch (TargetInvocationException e)
            {
                if (e.InnerException == null) throw;
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // -1: impossible; 0 exact; 1 assignable; 2 to object; 3 numeric conversion; 4 user op_Implicit
        internal static int Cost(object value, Type t)
        {
            if (value == null) return !t.IsValueType || Nullable.GetUnderlyingType(t) != null ? 1 : -1;
            Type vt = value.GetType();
            if (vt == t) return 0;
            if (t.IsAssignableFrom(vt)) return t == typeof(object) ? 2 : 1;
            Type target = Nullable.GetUnderlyingType(t) ?? t;
            if (target == vt) return 1;
            if (IsNumeric(vt) && IsNumeric(target)) return 3;
            if (FindImplicit(vt, target) != null) return 4;
            return -1;
        }

        internal static object Coerce(object value, Type t)
        {
            if (value == null) return null;
            Type vt = value.GetType();
            if (t.IsAssignableFrom(vt)) return value;
            Type target = Nullable.GetUnderlyingType(t) ?? t;
            if (target == vt) return value;
            if (IsNumeric(vt) && IsNumeric(target))
            {
                if (target.IsEnum) return Enum.ToObject(target, Convert.ChangeType(value, Enum.GetUnderlyingType(target), CultureInfo.InvariantCulture));
                return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }
            MethodInfo conv = FindImplicit(vt, target);
            if (conv != null) return Call(conv, null, new object[] { value });
            throw new InvalidCastException("Cannot convert '" + vt.FullName + "' to '" + t.FullName + "'.");
        }

        internal static MethodInfo FindImplicit(Type from, Type to)
        {
            foreach (Type owner in new[] { from, to })
                foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
                {
                    if (m.Name != "op_Implicit" || !to.IsAssignableFrom(m.ReturnType)) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(from)) return m;
                }
            return null;
        }
    }
}

namespace UnityScript.Lang
{
    using Boo.Lang.Runtime;

    [Serializable]
    public class Array : ArrayList
    {
        public Array() { }
        public Array(params object[] items) : base(items ?? new object[] { null }) { }

        public int length
        {
            get { return Count; }
            set
            {
                if (value < Count) RemoveRange(value, Count - value);
                while (Count < value) base.Add(null);
            }
        }

        public override object this[int index]
        {
            get { return base[index]; }
            set
            {
                if (index >= Count) length = index + 1;
                base[index] = value;
            }
        }

        public int Push(object value) { base.Add(value); return Count; }
    }

    public static class UnityRuntimeServices
    {
        public abstract class ValueTypeChange
        {
            public readonly object Target;
            public readonly object Value;
            protected ValueTypeChange(object target, object value) { Target = target; Value = value; }
            public abstract void Propagate();
        }

        public class MemberValueTypeChange : ValueTypeChange
        {
            public readonly string Member;
            public MemberValueTypeChange(object target, string member, object value) : base(target, value) { Member = member; }
            public override void Propagate() { RuntimeServices.SetProperty(Target, Member, Value); }
        }

        public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
        {
            foreach (ValueTypeChange change in changes)
                if (change != null && change.Value != null && change.Value.GetType().IsValueType) change.Propagate();
        }

        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            object result = RuntimeServices.Invoke(target, name, args);
            var routine = result as IEnumerator;
            var behaviour = target as UnityEngine.MonoBehaviour;
            if (routine != null && behaviour != null) return behaviour.StartCoroutine(routine);
            return result;
        }

        public static object ImplicitCast(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (type == typeof(string)) return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            if (RuntimeServices.Cost(value, type) >= 0) return RuntimeServices.Coerce(value, type);
            if (value is IConvertible && (type.IsPrimitive || type == typeof(decimal)))
                return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            throw new InvalidCastException("Cannot cast '" + value.GetType().FullName + "' to '" + type.FullName + "'.");
        }
    }
}
