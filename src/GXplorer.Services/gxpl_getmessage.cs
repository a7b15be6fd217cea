/*
 * Looks up a localized message by id. The GXPL_ prefix is added here, so callers pass only the
 * rest of the id: MetadataNotValid becomes GXPL_MetadataNotValid.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_getmessage : GXProcedure
   {
      public gxpl_getmessage( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_MessageId ,
                           out string aP1_Message )
      {
         this.AV8MessageId = aP0_MessageId;
         this.AV9Message = "" ;
         initialize();
         executePrivate();
         aP1_Message=this.AV9Message;
      }

      private void executePrivate( )
      {
         // The prefix is always prepended, so an id that already starts with GXPL_ ends up with it
         // twice.
         AV9Message = context.GetMessage( "GXPL_"+AV8MessageId, "");
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         context.Gx_err = 0;
      }

      private string AV8MessageId ;
      private string AV9Message ;
   }

}
