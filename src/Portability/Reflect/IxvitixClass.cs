using System;
using System.Reflection;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
    /// <summary>
    /// A class, for finding its methods and for finding classes by name.
    /// </summary>
    public sealed class IxvitixClass
    {
        private readonly Type mType;

        private IxvitixClass(Type type)
        {
            mType = type;
        }

        public static IxvitixClass CreateInstance(Type type)
        {
            IxvitixParamValidator.CheckIsNotNull(type, "type");
            return new IxvitixClass(type);
        }

        /// <summary>
        /// The method that this class itself declares with the name and parameter types, static or
        /// not; a non-public one only when nonPublic is set. A MissingMethodException when there is none.
        /// </summary>
        public IxvitixMethod GetDeclaredMethod(string name, Type[] parameterTypes, bool nonPublic)
        {
            BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public;
            if (nonPublic)
            {
                flags |= BindingFlags.NonPublic;
            }
            MethodInfo method = mType.GetMethod(name, flags, null, parameterTypes, null);
            if (method == null)
            {
                throw new MissingMethodException(mType.FullName, name);
            }
            return new IxvitixMethod(method);
        }

        /// <summary>
        /// The class with the full name from the assembly with the simple name: an assembly already
        /// loaded is searched first, else the assembly is loaded by its name. A TypeLoadException
        /// when the assembly has no such class.
        /// </summary>
        public static Type GetType(string assemblyName, string typeName)
        {
            Assembly assembly = null;
            foreach (Assembly loaded in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (loaded.GetName().Name == assemblyName)
                {
                    assembly = loaded;
                    break;
                }
            }
            if (assembly == null)
            {
                assembly = Assembly.Load(assemblyName);
            }
            return assembly.GetType(typeName, true);
        }
    }
}
