// Stand-in for DevExpress.XtraBars.Docking2010.Customization.AsyncAdornerBootStrapper (not served by any
// registry here): it records the skin assemblies the application registers for the docking adorners.
using System.Collections.Generic;
using System.Reflection;

namespace DevExpress.XtraBars.Docking2010.Customization
{
    public static class AsyncAdornerBootStrapper
    {
        static readonly List<Assembly> assemblies = new List<Assembly>();

        public static void RegisterAssembly(Assembly assembly)
        {
            lock (assemblies)
            {
                if (assembly != null && !assemblies.Contains(assembly)) assemblies.Add(assembly);
            }
        }
    }
}
