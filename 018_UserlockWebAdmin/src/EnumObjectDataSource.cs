using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Web.Compilation;
using System.Web.UI.WebControls;

namespace UserlockWebAdmin
{
    /// <summary>
    /// The object data source of the pages (Web.config maps asp:ObjectDataSource to it). Mono's turns a
    /// text value for an enum parameter (session types as "Workstation, Terminal") into the enum with
    /// Convert.ChangeType, which fails; this one parses such a text into the enum first, as .NET's
    /// type converter does.
    /// </summary>
    public class EnumObjectDataSource : ObjectDataSource
    {
        public EnumObjectDataSource()
        {
            Inserting += delegate(object sender, ObjectDataSourceMethodEventArgs e) { ParseEnums(InsertMethod, e.InputParameters); };
            Updating += delegate(object sender, ObjectDataSourceMethodEventArgs e) { ParseEnums(UpdateMethod, e.InputParameters); };
        }

        void ParseEnums(string methodName, IOrderedDictionary values)
        {
            foreach (MethodInfo method in BuildManager.GetType(TypeName, true).GetMethods())
            {
                if (method.Name != methodName)
                {
                    continue;
                }
                foreach (ParameterInfo parameter in method.GetParameters())
                {
                    if (parameter.ParameterType.IsEnum && values[parameter.Name] is string)
                    {
                        values[parameter.Name] = Enum.Parse(parameter.ParameterType, (string)values[parameter.Name]);
                    }
                }
            }
        }
    }
}
