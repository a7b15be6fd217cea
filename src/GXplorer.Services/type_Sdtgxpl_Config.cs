/*
 * Reads named settings from the application configuration: each get method builds a key from its
 * argument, such as Connection-Default-DBMS for getdbms("Default"), and Setting returns the value,
 * or an empty string when the key is not found.
 */
using System;
using GeneXus.Application;
using GeneXus.Configuration;
namespace GXplorer.Services
{
   // External object: the application's configuration settings.
   public class Sdtgxpl_Config
   {
      public Sdtgxpl_Config( IGxContext context )
      {
      }

      public string getdbms( string datastore )
      {
         return Setting( "Connection-"+datastore+"-DBMS");
      }

      // DMY, MDY or YMD.
      public string getdatefmt( string language )
      {
         return Setting( "Language|"+language+"|date_fmt");
      }

      public string getdb2iseriesdatedatatype( string datastore )
      {
         return Setting( "Connection-"+datastore+"-DB2iSeriesDateDatatype");
      }

      static string Setting( string key )
      {
         string value ;
         return Config.GetValueOf( key, out value) ? value : "" ;
      }
   }
}
