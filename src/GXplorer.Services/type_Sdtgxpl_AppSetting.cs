/*
 * Holds one name and value pair of application settings, both starting empty; Sdtgxpl_DBAccess
 * searches such pairs for a name equal to a Connection-<datastore>-<name> key and uses the first
 * match's value ahead of the configuration.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   [Serializable]
   public class Sdtgxpl_AppSetting : GxUserType
   {
      public Sdtgxpl_AppSetting( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Name
      {
         get { return gxTv_Sdtgxpl_AppSetting_Name ; }
         set { gxTv_Sdtgxpl_AppSetting_Name = value; }
      }

      public string gxTpr_Value
      {
         get { return gxTv_Sdtgxpl_AppSetting_Value ; }
         set { gxTv_Sdtgxpl_AppSetting_Value = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_AppSetting_Name = "";
         gxTv_Sdtgxpl_AppSetting_Value = "";
      }

      protected string gxTv_Sdtgxpl_AppSetting_Name ;
      protected string gxTv_Sdtgxpl_AppSetting_Value ;
   }

}
