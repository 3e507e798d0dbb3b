/*
 * Fills delegate fields at run time, resolving a type and, for each of its public fields, a target
 * method by metadata token in this assembly's manifest module.
 */
using System;
using System.Reflection;


namespace DelegateBinding
{
    internal class DelegateResolver
    {
        internal delegate void ObjectHandler(object o);

        internal static Module ManifestModule;

        internal static void BindDelegateFields(int typemdt)
        {
            Type t = ManifestModule.ResolveType(0x02000000 + typemdt);
            foreach (FieldInfo f in t.GetFields())
            {
                MethodInfo m = (MethodInfo)ManifestModule.ResolveMethod(f.MetadataToken + 0x06000000);
                // CreateDelegate uses t itself as the delegate type, and SetValue is given no
                // target, so the fields must be static.
                f.SetValue(null, (MulticastDelegate)Delegate.CreateDelegate(t, m));
            }
        }

        static DelegateResolver()
        {
            ManifestModule = typeof(DelegateResolver).Assembly.ManifestModule;
        }
    }
}
