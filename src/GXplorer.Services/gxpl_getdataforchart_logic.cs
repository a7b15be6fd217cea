/*
 * Produces chart data as XML for a chart request. executePrivate first decides where the query
 * definition comes from: it either looks up a named object through gxpl_getqueryordataproviderinfo
 * or takes the query definition carried inside the request. When that step succeeds,
 * gxpl_getdataforchart_main turns the definition and the request's chart settings into the XML
 * string. Inputs, results and errors travel through instance fields: the public entry points fill
 * them, run the work and copy them into out parameters, so initialize must run before
 * executePrivate.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_getdataforchart_logic : GXProcedure
   {
      private int AV12ErrId ;
      private int GXt_int1 ;
      private string AV8BasePath ;
      private string AV11ErrDsc ;
      private string AV13ObjectName ;
      private string AV14ObjectType ;
      private string GXt_char2 ;
      private string AV17XML ;
      private bool AV9Continue ;
      private String aP2_XML ;
      private int aP3_ErrId ;
      private String aP4_ErrDsc ;
      private Sdtgxpl_ChartDataPostInfo AV15PostInfo ;
      private Sdtgxpl_QueryInfo AV16QueryInfo ;
      private Sdtgxpl_DataproviderInfo AV10DataproviderInfo ;
      /// <summary>
      /// Standalone use: this constructor creates and owns its own context, so cleanup closes that
      /// context's connections.
      /// </summary>
      public gxpl_getdataforchart_logic( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("GeneXusX");
      }

      /// <summary>
      /// Nested use: this constructor shares the caller's context, and cleanup leaves its
      /// connections open.
      /// </summary>
      public gxpl_getdataforchart_logic( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( Sdtgxpl_ChartDataPostInfo aP0_PostInfo ,
                           String aP1_BasePath ,
                           out String aP2_XML ,
                           out int aP3_ErrId ,
                           out String aP4_ErrDsc )
      {
         this.AV15PostInfo = aP0_PostInfo;
         this.AV8BasePath = aP1_BasePath;
         this.AV17XML = "" ;
         this.AV12ErrId = 0 ;
         this.AV11ErrDsc = "" ;
         initialize();
         executePrivate();
         aP2_XML=this.AV17XML;
         aP3_ErrId=this.AV12ErrId;
         aP4_ErrDsc=this.AV11ErrDsc;
      }

      /// <summary>
      /// Works like execute, but also returns the error description, which is empty on success.
      /// </summary>
      public String executeUdp( Sdtgxpl_ChartDataPostInfo aP0_PostInfo ,
                                String aP1_BasePath ,
                                out String aP2_XML ,
                                out int aP3_ErrId )
      {
         this.AV15PostInfo = aP0_PostInfo;
         this.AV8BasePath = aP1_BasePath;
         this.AV17XML = "" ;
         this.AV12ErrId = 0 ;
         this.AV11ErrDsc = "" ;
         initialize();
         executePrivate();
         aP2_XML=this.AV17XML;
         aP3_ErrId=this.AV12ErrId;
         aP4_ErrDsc=this.AV11ErrDsc;
         return AV11ErrDsc ;
      }

      /// <summary>
      /// Runs the work on a thread-pool thread, using a fresh instance whose context is configured
      /// from this one through SetSubmitInitialConfig.
      /// </summary>
      public void executeSubmit( Sdtgxpl_ChartDataPostInfo aP0_PostInfo ,
                                 String aP1_BasePath ,
                                 out String aP2_XML ,
                                 out int aP3_ErrId ,
                                 out String aP4_ErrDsc )
      {
         gxpl_getdataforchart_logic objgxpl_getdataforchart_logic;
         objgxpl_getdataforchart_logic = new gxpl_getdataforchart_logic();
         objgxpl_getdataforchart_logic.AV15PostInfo = aP0_PostInfo;
         objgxpl_getdataforchart_logic.AV8BasePath = aP1_BasePath;
         objgxpl_getdataforchart_logic.AV17XML = "" ;
         objgxpl_getdataforchart_logic.AV12ErrId = 0 ;
         objgxpl_getdataforchart_logic.AV11ErrDsc = "" ;
         objgxpl_getdataforchart_logic.context.SetSubmitInitialConfig(context);
         objgxpl_getdataforchart_logic.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ), objgxpl_getdataforchart_logic);
         aP2_XML=this.AV17XML;
         aP3_ErrId=this.AV12ErrId;
         aP4_ErrDsc=this.AV11ErrDsc;
      }

      /// <summary>
      /// Thread-pool entry point that logs any exception to the event log before rethrowing it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((gxpl_getdataforchart_logic)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         this.AV12ErrId = 0 ;
         this.AV11ErrDsc = "" ;
         // The lookup path is taken when an object name is given or the request has no inline
         // query name. For example, ObjectName "" with QueryInfo.Name "Sales" takes the inline
         // path, while both empty still goes to the lookup with an empty name.
         if ( ( StringUtil.StrCmp(AV15PostInfo.gxTpr_Objectname, "") != 0 ) || ( StringUtil.StrCmp(AV15PostInfo.gxTpr_Queryinfo.gxTpr_Name, "") == 0 ) )
         {
            this.AV13ObjectName = AV15PostInfo.gxTpr_Objectname;
            GXt_int1 = AV12ErrId;
            GXt_char2 = "";
            // GXt_int1 and GXt_char2 are temporaries for the callee's out and ref arguments. The
            // string that comes back through the ref argument is not used here.
            new GXplorer.Services.gxpl_getqueryordataproviderinfo(context ).execute( AV15PostInfo.gxTpr_Applicationnamespace, AV8BasePath, AV13ObjectName, false, ref  GXt_char2, out  AV14ObjectType, out  AV16QueryInfo, out  AV10DataproviderInfo, out  AV11ErrDsc, out  GXt_int1) ;
            AV12ErrId = GXt_int1;
            // A nonzero lookup error skips chart generation, so the XML stays empty and the
            // lookup's ErrId and ErrDsc become the result.
            if ( ( AV12ErrId != 0 ) )
            {
               AV9Continue = false;
            }
            else
            {
               AV9Continue = true;
            }
         }
         else
         {
            // On the inline path, the data provider info stays the empty object created by
            // initialize, and that empty object is what main receives.
            this.AV13ObjectName = AV15PostInfo.gxTpr_Queryinfo.gxTpr_Name;
            AV16QueryInfo = AV15PostInfo.gxTpr_Queryinfo ;
            AV14ObjectType = "Query";
            AV9Continue = true;
         }
         if ( AV9Continue )
         {
            // Width arrives as text. It is parsed with '.' as the decimal separator and cast to
            // int, which drops the fraction: "400.7" becomes 400.
            new GXplorer.Services.gxpl_getdataforchart_main(context ).execute( AV8BasePath,  AV14ObjectType,  AV16QueryInfo,  AV10DataproviderInfo,  AV15PostInfo.gxTpr_Runtimefields,  AV15PostInfo.gxTpr_Runtimeparameters,  AV15PostInfo.gxTpr_Charttype,  AV15PostInfo.gxTpr_Chartformat,  AV15PostInfo.gxTpr_Fontfamily,  AV15PostInfo.gxTpr_Fontsize,  AV15PostInfo.gxTpr_Fontcolor,  AV15PostInfo.gxTpr_Rotatenames,  AV15PostInfo.gxTpr_Showvalues,  AV15PostInfo.gxTpr_Allowaxesorderchange,  AV15PostInfo.gxTpr_Usecache,  AV15PostInfo.gxTpr_Xaxistitle ,  AV15PostInfo.gxTpr_Yaxistitle,  (int)(NumberUtil.Val( AV15PostInfo.gxTpr_Width, ".")),  AV15PostInfo.gxTpr_Appsettings, out  AV17XML, out  AV11ErrDsc) ;
            // The chart step reports failure only through its description, so any non-empty text
            // is mapped to ErrId -1.
            if ( StringUtil.StrCmp(AV11ErrDsc, "") != 0 )
            {
               AV12ErrId = -1;
            }
         }
         cleanup();
      }

      public void cleanup( )
      {
         CloseOpenCursors();
         // Connections are closed only when this instance owns its context.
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
         AV13ObjectName = "";
         AV16QueryInfo = new Sdtgxpl_QueryInfo(context);
         AV14ObjectType = "";
         GXt_char2 = "";
         AV10DataproviderInfo = new Sdtgxpl_DataproviderInfo(context);
         context.Gx_err = 0;
      }

   }

}
