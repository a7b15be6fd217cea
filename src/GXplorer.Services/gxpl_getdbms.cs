/*
 * Returns the DBMS name recorded in the configuration for a given data store name, using
 * Sdtgxpl_Config.getdbms. execute returns it as an out parameter, executeUdp as the return value,
 * and executeSubmit runs the same lookup on a thread-pool thread. initialize creates the
 * configuration object that executePrivate reads, so it must run first.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_getdbms : GXProcedure
   {
      private string AV8DSName ;
      private string AV9DBMS ;
      private Sdtgxpl_Config AV10Config ;
      private String aP1_DBMS ;
      /// <summary>
      /// Standalone use: this constructor owns a new context, and cleanup closes that context's
      /// connections.
      /// </summary>
      public gxpl_getdbms( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("GeneXusX");
      }

      /// <summary>
      /// Nested use: this constructor shares the caller's context, whose connections stay open
      /// after cleanup.
      /// </summary>
      public gxpl_getdbms( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( string aP0_DSName ,
                           out String aP1_DBMS )
      {
         this.AV8DSName = aP0_DSName;
         this.AV9DBMS = "" ;
         initialize();
         executePrivate();
         aP1_DBMS=this.AV9DBMS;
      }

      public String executeUdp( string aP0_DSName )
      {
         this.AV8DSName = aP0_DSName;
         this.AV9DBMS = "" ;
         initialize();
         executePrivate();
         aP1_DBMS=this.AV9DBMS;
         return AV9DBMS ;
      }

      public void executeSubmit( string aP0_DSName ,
                                 out String aP1_DBMS )
      {
         gxpl_getdbms objgxpl_getdbms;
         objgxpl_getdbms = new gxpl_getdbms();
         objgxpl_getdbms.AV8DSName = aP0_DSName;
         objgxpl_getdbms.AV9DBMS = "" ;
         objgxpl_getdbms.context.SetSubmitInitialConfig(context);
         objgxpl_getdbms.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ), objgxpl_getdbms);
         aP1_DBMS=this.AV9DBMS;
      }

      /// <summary>
      /// Logs any exception from the background run to the event log, then rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((gxpl_getdbms)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         // AV10Config is recreated by initialize on every entry point, so each call reads through
         // a new configuration object.
         AV9DBMS = AV10Config.getdbms(AV8DSName);
         cleanup();
      }

      /// <summary>
      /// Called at the end of executePrivate. It closes connections only for an instance that owns
      /// its context, then calls exitApplication.
      /// </summary>
      public void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         AV10Config = new Sdtgxpl_Config(context);
         context.Gx_err = 0;
      }

   }

}
