// Stand-in for XLua built on NLua: value conversion between Lua and C#.
// Lua -> C#: nil -> default; numbers (NLua gives long/double) -> any numeric type or enum;
// tables -> XLua.LuaTable; functions -> a delegate of exactly the asked type (built once per
// delegate type with System.Linq.Expressions); C# objects pass through.
// C# -> Lua: NLua pushes values itself; an XLua.LuaTable is unwrapped to its Lua table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;

namespace XLua
{
    public partial class LuaEnv
    {
        // delegate type -> factory that wraps an (object[] args -> object result) call into that type.
        private static readonly Dictionary<Type, Func<Func<object[], object>, Delegate>> delegateFactories =
            new Dictionary<Type, Func<Func<object[], object>, Delegate>>();

        /// <summary>The value NLua should push for a C# value (keys and values alike).</summary>
        internal static object ToLua(object value)
        {
            LuaTable table = value as LuaTable;
            if (table != null)
            {
                if (table.IsDisposed) throw new ObjectDisposedException("LuaTable");
                return table.Inner;
            }
            return value;
        }

        /// <summary>Converts a value read from Lua (as NLua hands it over) to type target.</summary>
        internal object ToClr(object value, Type target)
        {
            if (value == null) return target.IsValueType ? Activator.CreateInstance(target) : null;

            Type underlying = Nullable.GetUnderlyingType(target);
            if (underlying != null) target = underlying;

            NLua.LuaTable luaTable = value as NLua.LuaTable;
            if (luaTable != null && (target == typeof(object) || target == typeof(LuaTable)))
                return new LuaTable(luaTable, this);

            if (target.IsInstanceOfType(value)) return value;

            if (typeof(Delegate).IsAssignableFrom(target) && target != typeof(Delegate) &&
                target != typeof(MulticastDelegate))
            {
                NLua.LuaFunction function = value as NLua.LuaFunction;
                if (function != null) return MakeDelegate(target, function);
                Delegate other = value as Delegate;
                if (other != null) return WrapDelegate(target, other);
            }

            if (target == typeof(bool)) return !(value is bool) || (bool)value;

            if (target == typeof(string))
            {
                if (value is long) return ((long)value).ToString(CultureInfo.InvariantCulture);
                if (value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            }

            if (target.IsEnum)
            {
                if (value is string) return Enum.Parse(target, (string)value);
                if (value is long || value is double) return Enum.ToObject(target, ToInteger(value));
            }

            if (IsNumeric(target) && (value is long || value is double || value is string || value is bool))
            {
                object number = value;
                if (value is string)
                    number = double.Parse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture);
                else if (value is bool)
                    number = (bool)value ? 1L : 0L;
                if (number is double && IsIntegral(target)) number = ToInteger(number);
                return Convert.ChangeType(number, target, CultureInfo.InvariantCulture);
            }

            throw new InvalidCastException("Lua value " + Describe(value) + " cannot be converted to " + target.FullName);
        }

        private static long ToInteger(object value)
        {
            return value is double ? (long)Math.Truncate((double)value) : Convert.ToInt64(value, CultureInfo.InvariantCulture);
        }

        private static bool IsIntegral(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Char:
                    return true;
                default:
                    return false;
            }
        }

        private static bool IsNumeric(Type type)
        {
            TypeCode code = Type.GetTypeCode(type);
            return IsIntegral(type) && code != TypeCode.Char || code == TypeCode.Single ||
                   code == TypeCode.Double || code == TypeCode.Decimal;
        }

        private static string Describe(object value)
        {
            if (value is NLua.LuaFunction) return "(function)";
            if (value is NLua.LuaTable) return "(table)";
            return "(" + value.GetType().FullName + ") " + value;
        }

        /// <summary>A delegate of type delegateType that calls the Lua function and converts its
        /// first result to the delegate's return type.</summary>
        private Delegate MakeDelegate(Type delegateType, NLua.LuaFunction function)
        {
            Type returnType = delegateType.GetMethod("Invoke").ReturnType;
            Func<object[], object> call = args => CallLua(function, args, returnType);
            return GetFactory(delegateType)(call);
        }

        /// <summary>A C# delegate stored in Lua, read back as another delegate type.</summary>
        private Delegate WrapDelegate(Type delegateType, Delegate inner)
        {
            Type returnType = delegateType.GetMethod("Invoke").ReturnType;
            ParameterInfo[] innerParameters = inner.Method.GetParameters();
            Func<object[], object> call = args =>
            {
                object[] converted = new object[innerParameters.Length];
                for (int i = 0; i < converted.Length && i < args.Length; i++)
                    converted[i] = ToClr(args[i], innerParameters[i].ParameterType);
                object result = inner.DynamicInvoke(converted);
                return returnType == typeof(void) ? null : ToClr(result, returnType);
            };
            return GetFactory(delegateType)(call);
        }

        private object CallLua(NLua.LuaFunction function, object[] args, Type returnType)
        {
            lock (Sync)
            {
                if (IsDisposed) throw new LuaException("the LuaEnv of this Lua function has been disposed");
                for (int i = 0; i < args.Length; i++) args[i] = ToLua(args[i]);
                object[] results;
                try
                {
                    results = function.Call(args);
                }
                catch (NLua.Exceptions.LuaException e)
                {
                    throw LuaException.From(e);
                }
                if (returnType == typeof(void)) return null;
                // Only the first Lua result is converted and returned; xLua's own delegates also
                // hand further results back through out and ref parameters.
                object first = results != null && results.Length > 0 ? results[0] : null;
                return ToClr(first, returnType);
            }
        }

        private static Func<Func<object[], object>, Delegate> GetFactory(Type delegateType)
        {
            lock (delegateFactories)
            {
                Func<Func<object[], object>, Delegate> factory;
                if (!delegateFactories.TryGetValue(delegateType, out factory))
                {
                    factory = BuildFactory(delegateType);
                    delegateFactories[delegateType] = factory;
                }
                return factory;
            }
        }

        // Builds: call => (p1, p2, ...) => (TReturn)call(new object[] { p1, p2, ... })
        private static Func<Func<object[], object>, Delegate> BuildFactory(Type delegateType)
        {
            MethodInfo invoke = delegateType.GetMethod("Invoke");
            ParameterInfo[] parameters = invoke.GetParameters();
            ParameterExpression call = Expression.Parameter(typeof(Func<object[], object>), "call");
            ParameterExpression[] arguments = new ParameterExpression[parameters.Length];
            Expression[] boxed = new Expression[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                arguments[i] = Expression.Parameter(parameters[i].ParameterType, parameters[i].Name);
                boxed[i] = Expression.Convert(arguments[i], typeof(object));
            }
            Expression body = Expression.Invoke(call, Expression.NewArrayInit(typeof(object), boxed));
            if (invoke.ReturnType != typeof(void)) body = Expression.Convert(body, invoke.ReturnType);
            LambdaExpression inner = Expression.Lambda(delegateType, body, arguments);
            return Expression.Lambda<Func<Func<object[], object>, Delegate>>(inner, call).Compile();
        }
    }
}
