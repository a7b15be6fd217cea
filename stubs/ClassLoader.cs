// Stand-in for the GeneXus runtime: the class loader that finds and calls an application's object by its name.
using System;
using System.Reflection;

namespace GeneXus.Metadata
{
   public static class ClassLoader
   {
      // An instance of the class nameSpace.className (GeneXus names classes in lower case) from the loaded assemblies; null when there is none.
      public static object GetInstance( string nameSpace, string className, object[] constructorArgs )
      {
         string fullName = nameSpace + "." + className;
         foreach ( Assembly assembly in AppDomain.CurrentDomain.GetAssemblies() )
         {
            Type type = assembly.GetType(fullName, false, true);
            if ( type != null )
            {
               return Activator.CreateInstance(type, constructorArgs);
            }
         }
         return null;
      }

      // Calls the method; its out parameters come back in args.
      public static void Execute( object instance, string method, object[] args )
      {
         instance.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase).Invoke(instance, args);
      }
   }
}
