using System;
using System.IO;
using System.Reflection;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Util
{
    /// <summary>
    /// Loads the assemblies that the data-access configuration names.
    /// </summary>
    public sealed class IxvitixAssemblyUtilities
    {
        private IxvitixAssemblyUtilities()
        {
        }

        /// <summary>
        /// Loads the assembly file; a relative path is taken from the application's base folder.
        /// </summary>
        public static Assembly LoadAssembly(string path)
        {
            IxvitixParamValidator.CheckIsNotNullOrBlankString(path, "path", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            return Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
        }
    }
}
