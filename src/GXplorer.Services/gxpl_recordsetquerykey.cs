/*
 * Builds the session key under which a query's recordset is kept, from a fixed prefix, the
 * datastore name and the SQL sentence.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_recordsetquerykey : GXProcedure
   {
      public gxpl_recordsetquerykey( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Datastore ,
                           string aP1_SQLSentence ,
                           out string aP2_Key )
      {
         this.AV8Datastore = aP0_Datastore;
         this.AV9SQLSentence = aP1_SQLSentence;
         this.AV10Key = "" ;
         initialize();
         executePrivate();
         aP2_Key=this.AV10Key;
      }

      /// <summary>
      /// Both parts are trimmed, so different outer blanks give the same key, while inner blanks
      /// still count. Example: datastore Default with SQL SELECT 1 gives
      /// GXPL_Recordset|Default|SELECT 1.
      /// </summary>
      private void executePrivate( )
      {
         /* The session key under which the query's recordset is kept */
         AV10Key = "GXPL_Recordset|" + StringUtil.Trim( AV8Datastore) + "|" + StringUtil.Trim( AV9SQLSentence);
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

      private string AV8Datastore ;
      private string AV9SQLSentence ;
      private string AV10Key ;
   }

}
