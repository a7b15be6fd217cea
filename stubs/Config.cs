// Stand-in for the GeneXus runtime: the configuration (appSettings of client.exe.config beside the running program) and the data stores that load it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GeneXus.Application;

namespace GeneXus.Configuration
{
   public static class Config
   {
      static Dictionary<string, string> settings;
      static DateTime settingsStamp;

      public static bool GetValueOf( string key, out string value )
      {
         return Load().TryGetValue(key, out value);
      }

      // Read again whenever the file has changed since it was last read.
      internal static Dictionary<string, string> Load( )
      {
         lock ( typeof(Config) )
         {
            string path = Path.Combine(AppContext.BaseDirectory, "client.exe.config");
            DateTime stamp = File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
            if ( settings == null || stamp != settingsStamp )
            {
               settings = new Dictionary<string, string>();
               settingsStamp = stamp;
               if ( File.Exists(path) )
               {
                  XmlDocument document = new XmlDocument();
                  document.Load(path);
                  foreach ( XmlElement add in document.SelectNodes("/configuration/appSettings/add") )
                  {
                     settings[add.GetAttribute("key")] = add.GetAttribute("value");
                  }
               }
            }
            return settings;
         }
      }
   }
}

namespace GeneXus.Data.NTier
{
   public static class DataStoreUtil
   {
      // The data stores are described by the Connection-<datastore>-* settings: loading them reads the configuration.
      public static void LoadDataStores( IGxContext context )
      {
         GeneXus.Configuration.Config.Load();
      }
   }
}
