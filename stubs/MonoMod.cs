// Stand-in for MonoMod.RuntimeDetour's Hook, handing on to Lib.Harmony: from the moment a Hook is made, calls of its method run
// the newest hook, whose first argument runs the hook made before it, and the first hook's runs the original method.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace MonoMod.RuntimeDetour
{
    public class Hook
    {
        static readonly Dictionary<MethodBase, List<(Delegate hook, Delegate orig)>> hooks = new Dictionary<MethodBase, List<(Delegate, Delegate)>>();
        [ThreadStatic] static MethodBase runOriginal;

        public Hook(MethodBase from, Delegate to)
        {
            if (!hooks.TryGetValue(from, out List<(Delegate hook, Delegate orig)> chain))
            {
                hooks[from] = chain = new List<(Delegate, Delegate)>();
#if NET
                string prefix = from is MethodInfo method && method.ReturnType != typeof(void) ? nameof(ResultPrefix) : nameof(VoidPrefix);
                new HarmonyLib.Harmony(typeof(Hook).FullName).Patch(from, new HarmonyLib.HarmonyMethod(typeof(Hook).GetMethod(prefix, BindingFlags.Static | BindingFlags.NonPublic)));
#else
                throw new PlatformNotSupportedException();
#endif
            }
            chain.Add((to, Orig(from, to, chain.Count - 1)));
        }

        static Delegate Orig(MethodBase method, Delegate hook, int index)
        {
            MethodInfo invoke = hook.GetType().GetMethod("Invoke").GetParameters()[0].ParameterType.GetMethod("Invoke");
            ParameterExpression[] parameters = invoke.GetParameters().Select(parameter => Expression.Parameter(parameter.ParameterType)).ToArray();
            IEnumerable<Expression> arguments = parameters.Skip(method.IsStatic ? 0 : 1).Select(parameter => Expression.Convert(parameter, typeof(object)));
            Expression call = Expression.Call(typeof(Hook).GetMethod(nameof(Call), BindingFlags.Static | BindingFlags.NonPublic), Expression.Constant(method, typeof(MethodBase)), Expression.Constant(index),
                method.IsStatic ? Expression.Constant(null) : Expression.Convert(parameters[0], typeof(object)), Expression.NewArrayInit(typeof(object), arguments));
            return Expression.Lambda(invoke.DeclaringType, invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType), parameters).Compile();
        }

        static bool VoidPrefix(MethodBase __originalMethod, object __instance, object[] __args)
        {
            object result = null;
            return ResultPrefix(__originalMethod, __instance, __args, ref result);
        }

        static bool ResultPrefix(MethodBase __originalMethod, object __instance, object[] __args, ref object __result)
        {
            if (runOriginal == __originalMethod)
            {
                runOriginal = null;
                return true;
            }
            __result = Call(__originalMethod, hooks[__originalMethod].Count - 1, __instance, __args);
            return false;
        }

        static object Call(MethodBase method, int index, object instance, object[] args)
        {
            try
            {
                if (index < 0)
                {
                    runOriginal = method;
                    return method.Invoke(instance, args);
                }
                (Delegate hook, Delegate orig) = hooks[method][index];
                return hook.DynamicInvoke(new object[] { orig }.Concat(method.IsStatic ? args : args.Prepend(instance)).ToArray());
            }
            catch (TargetInvocationException exception)
            {
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                throw;
            }
        }
    }
}
