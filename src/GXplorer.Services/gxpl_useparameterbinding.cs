/*
 * Reports whether the UseParameterBinding configuration setting is on: execute sets the flag
 * false, runs initialize and then executePrivate, which reads and tests the setting, and then
 * copies the flag to the out parameter.
 */
using System;
using GeneXus.Application;
using GeneXus.Configuration;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_useparameterbinding : GXProcedure
   {
      public gxpl_useparameterbinding( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_BasePath ,
                           out bool aP1_UseParameterBinding )
      {
         this.AV8BasePath = aP0_BasePath;
         this.AV9UseParameterBinding = false ;
         initialize();
         executePrivate();
         aP1_UseParameterBinding=this.AV9UseParameterBinding;
      }

      private void executePrivate( )
      {
         /* The UseParameterBinding setting: 1 or true */
         AV10Value = "";
         Config.GetValueOf("UseParameterBinding", out  AV10Value);
         AV10Value = StringUtil.Lower( StringUtil.Trim( AV10Value));
         // The value is trimmed and lowercased first, so " TRUE " becomes "true" and gives true,
         // while "yes" or "0" gives false.
         AV9UseParameterBinding = (bool)(( StringUtil.StrCmp(AV10Value, "1") == 0 ) || ( StringUtil.StrCmp(AV10Value, "true") == 0 ));
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV10Value = "";
         context.Gx_err = 0;
      }

      private string AV8BasePath ;
      private string AV10Value ;
      private bool AV9UseParameterBinding ;
   }

}
