// Stand-in for the maker's common resources library: the program's title and product name, read
// from the entry assembly's attributes.
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SapsCommonResources
{
    public enum AssemblyInfoEnum
    {
        Title,
        GoodUserString
    }

    public static class AssemblyInfo
    {
        // A host that runs the program's code, such as a test runner, has no entry assembly: the
        // calling assembly stands for the program then.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAssemblyInfo(AssemblyInfoEnum info)
        {
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
            if (info == AssemblyInfoEnum.Title)
            {
                return assembly.GetCustomAttribute<AssemblyTitleAttribute>()?.Title;
            }
            return assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
        }
    }
}
