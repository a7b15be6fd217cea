/*
 * Builds the SQL text to run for a query by replacing each &Name& placeholder in the query's
 * stored SQL sentence. Runtime values are first matched to the declared parameters by name and
 * validated through gxpl_substituteparametervalues. Each validated parameter is then either
 * written into the SQL as text from gxpl_getvaluefordbms or, for scalars when binding is on, set
 * aside. The set-aside scalars are handed with the SQL to gxpl_processbindparameters, which
 * produces the bind list. Collections are always inlined and also fill a companion &Name_Count&
 * placeholder. If validation fails, the method returns the failure message and leaves the SQL
 * sentence unchanged.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_sustituteselectparameters : GXProcedure
   {
      /// <summary>
      /// 1-based loop index over the validated parameters.
      /// </summary>
      private int AV28GXV1 ;
      private int AV18Count ;
      private string AV20DBMS ;
      private string AV16DB2iSeriesDateDatatype ;
      private string AV21ErrDsc ;
      private string AV14SQLSentence ;
      private string GXt_char1 ;
      /// <summary>
      /// When true, scalar parameters are bound instead of being written into the SQL.
      /// </summary>
      private bool AV23UseParameterBinding ;
      private bool AV22ValidJSON ;
      private String aP5_SQLSentence ;
      private IGxCollection aP6_BindParameters ;
      private String aP7_ErrDsc ;
      /// <summary>
      /// Items decoded from a collection's JSON value, used only to count them.
      /// </summary>
      [ObjectCollection(ItemType=typeof( string ))]
      private IGxCollection AV8Col ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
      private IGxCollection AV13RuntimeParameters ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
      private IGxCollection AV15ParamSubstituted ;
      /// <summary>
      /// Scalar parameters kept for binding instead of being inlined.
      /// </summary>
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
      private IGxCollection AV25BindParametersAux ;
      /// <summary>
      /// The output bind list. It stays the empty collection made by the entry point unless binding
      /// is on and validation succeeds.
      /// </summary>
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
      private IGxCollection AV24BindParameters ;
      private Sdtgxpl_Parameter AV10Parameter ;
      private Sdtgxpl_Parameter AV19CountParameter ;
      private Sdtgxpl_QueryInfo AV11QueryInfo ;
      /// <summary>
      /// Standalone use: this constructor creates its own context, and cleanup closes that
      /// context's connections.
      /// </summary>
      public gxpl_sustituteselectparameters( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("GeneXusX");
      }

      /// <summary>
      /// Nested use: this constructor shares the caller's context, which cleanup leaves open.
      /// </summary>
      public gxpl_sustituteselectparameters( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// aP1_DBMS and aP2_DB2iSeriesDateDatatype are only passed through to the helpers that format
      /// SQL text for the target database.
      /// </summary>
      public void execute( Sdtgxpl_QueryInfo aP0_QueryInfo ,
                           String aP1_DBMS ,
                           String aP2_DB2iSeriesDateDatatype ,
                           IGxCollection aP3_RuntimeParameters ,
                           bool aP4_UseParameterBinding ,
                           out String aP5_SQLSentence ,
                           out IGxCollection aP6_BindParameters ,
                           out String aP7_ErrDsc )
      {
         this.AV11QueryInfo = aP0_QueryInfo;
         this.AV20DBMS = aP1_DBMS;
         this.AV16DB2iSeriesDateDatatype = aP2_DB2iSeriesDateDatatype;
         this.AV13RuntimeParameters = aP3_RuntimeParameters;
         this.AV23UseParameterBinding = aP4_UseParameterBinding;
         this.AV14SQLSentence = "" ;
         this.AV24BindParameters = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services")  ;
         this.AV21ErrDsc = "" ;
         initialize();
         executePrivate();
         aP5_SQLSentence=this.AV14SQLSentence;
         aP6_BindParameters=this.AV24BindParameters;
         aP7_ErrDsc=this.AV21ErrDsc;
      }

      /// <summary>
      /// Works like execute, but returns the error description, which is empty on success.
      /// </summary>
      public String executeUdp( Sdtgxpl_QueryInfo aP0_QueryInfo ,
                                String aP1_DBMS ,
                                String aP2_DB2iSeriesDateDatatype ,
                                IGxCollection aP3_RuntimeParameters ,
                                bool aP4_UseParameterBinding ,
                                out String aP5_SQLSentence ,
                                out IGxCollection aP6_BindParameters )
      {
         this.AV11QueryInfo = aP0_QueryInfo;
         this.AV20DBMS = aP1_DBMS;
         this.AV16DB2iSeriesDateDatatype = aP2_DB2iSeriesDateDatatype;
         this.AV13RuntimeParameters = aP3_RuntimeParameters;
         this.AV23UseParameterBinding = aP4_UseParameterBinding;
         this.AV14SQLSentence = "" ;
         this.AV24BindParameters = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services")  ;
         this.AV21ErrDsc = "" ;
         initialize();
         executePrivate();
         aP5_SQLSentence=this.AV14SQLSentence;
         aP6_BindParameters=this.AV24BindParameters;
         aP7_ErrDsc=this.AV21ErrDsc;
         return AV21ErrDsc ;
      }

      /// <summary>
      /// Queues the work on the thread pool for a fresh instance whose context is configured from
      /// this one.
      /// </summary>
      public void executeSubmit( Sdtgxpl_QueryInfo aP0_QueryInfo ,
                                 String aP1_DBMS ,
                                 String aP2_DB2iSeriesDateDatatype ,
                                 IGxCollection aP3_RuntimeParameters ,
                                 bool aP4_UseParameterBinding ,
                                 out String aP5_SQLSentence ,
                                 out IGxCollection aP6_BindParameters ,
                                 out String aP7_ErrDsc )
      {
         gxpl_sustituteselectparameters objgxpl_sustituteselectparameters;
         objgxpl_sustituteselectparameters = new gxpl_sustituteselectparameters();
         objgxpl_sustituteselectparameters.AV11QueryInfo = aP0_QueryInfo;
         objgxpl_sustituteselectparameters.AV20DBMS = aP1_DBMS;
         objgxpl_sustituteselectparameters.AV16DB2iSeriesDateDatatype = aP2_DB2iSeriesDateDatatype;
         objgxpl_sustituteselectparameters.AV13RuntimeParameters = aP3_RuntimeParameters;
         objgxpl_sustituteselectparameters.AV23UseParameterBinding = aP4_UseParameterBinding;
         objgxpl_sustituteselectparameters.AV14SQLSentence = "" ;
         objgxpl_sustituteselectparameters.AV24BindParameters = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services")  ;
         objgxpl_sustituteselectparameters.AV21ErrDsc = "" ;
         objgxpl_sustituteselectparameters.context.SetSubmitInitialConfig(context);
         objgxpl_sustituteselectparameters.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ), objgxpl_sustituteselectparameters);
         aP5_SQLSentence=this.AV14SQLSentence;
         aP6_BindParameters=this.AV24BindParameters;
         aP7_ErrDsc=this.AV21ErrDsc;
      }

      /// <summary>
      /// Logs a background failure to the event log and rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((gxpl_sustituteselectparameters)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         // The result starts as the stored SQL sentence. A query without parameters, or one whose
         // values fail validation, therefore returns it untouched.
         this.AV14SQLSentence = this.AV11QueryInfo.gxTpr_Sqlsentence ;
         if ( AV11QueryInfo.gxTpr_Parameters.Count > 0 )
         {
            // Passing false selects name matching, so runtime parameters are paired with declared
            // ones regardless of their order.
            new GXplorer.Services.gxpl_substituteparametervalues(context ).execute( this.AV11QueryInfo.gxTpr_Parameters, this.AV13RuntimeParameters, false, out  this.AV15ParamSubstituted, out  this.AV21ErrDsc) ;
            if ( StringUtil.StrCmp(this.AV21ErrDsc, "") == 0 )
            {
               AV28GXV1 = 1 ;
               while ( AV28GXV1 <= this.AV15ParamSubstituted.Count )
               {
                  this.AV10Parameter = ((Sdtgxpl_Parameter)this.AV15ParamSubstituted.Item(AV28GXV1));
                  // Collections are always inlined, even with binding on. Scalars are inlined only
                  // when binding is off.
                  if ( (!AV23UseParameterBinding || AV10Parameter.gxTpr_Iscollection) )
                  {
                     // An empty collection value "[]" is replaced with text from
                     // gxpl_getsafenullcollectioncond, chosen by DBMS and parameter type, instead
                     // of a formatted value.
                     if ( AV10Parameter.gxTpr_Iscollection && ( StringUtil.StrCmp(AV10Parameter.gxTpr_Value, "[]") == 0 ) )
                     {
                        GXt_char1 = this.AV14SQLSentence;
                        new GXplorer.Services.gxpl_getsafenullcollectioncond(context ).execute( AV20DBMS,  AV16DB2iSeriesDateDatatype,  AV10Parameter.gxTpr_Type, out  GXt_char1) ;
                        // The placeholder is the parameter name wrapped in ampersands: &Region&
                        // for a parameter named Region.
                        this.AV14SQLSentence = StringUtil.StringReplace( this.AV14SQLSentence, "&"+AV10Parameter.gxTpr_Name+"&", GXt_char1) ;
                     }
                     else
                     {
                        GXt_char1 = this.AV14SQLSentence;
                        new GXplorer.Services.gxpl_getvaluefordbms(context ).execute( AV20DBMS,  AV16DB2iSeriesDateDatatype,  AV10Parameter, out  GXt_char1) ;
                        this.AV14SQLSentence = StringUtil.StringReplace( this.AV14SQLSentence, "&"+AV10Parameter.gxTpr_Name+"&", GXt_char1) ;
                     }
                     // Example: a collection Ids with value "[1,2,3]" decodes to three items, so
                     // &Ids_Count& is replaced by the DBMS form of the integer 3. Str pads the
                     // number to width 8, and Trim removes the padding.
                     if ( AV10Parameter.gxTpr_Iscollection )
                     {
                        AV19CountParameter = new Sdtgxpl_Parameter(context);
                        AV19CountParameter.gxTpr_Name = AV10Parameter.gxTpr_Name+"_Count";
                        AV19CountParameter.gxTpr_Iscollection = false;
                        AV19CountParameter.gxTpr_Type = "I";
                        new GXplorer.Services.gxpl_safefromjson(context ).execute( AV10Parameter.gxTpr_Value, out  this.AV8Col, out  this.AV22ValidJSON) ;
                        // If the value cannot be decoded, &Name_Count& stays in the SQL as is.
                        if ( AV22ValidJSON )
                        {
                           AV18Count = (int)(AV8Col.Count);
                           AV19CountParameter.gxTpr_Value = StringUtil.Trim( StringUtil.Str( (decimal)(AV18Count), 8, 0));
                           GXt_char1 = this.AV14SQLSentence;
                           new GXplorer.Services.gxpl_getvaluefordbms(context ).execute( AV20DBMS,  AV16DB2iSeriesDateDatatype,  AV19CountParameter, out  GXt_char1) ;
                           this.AV14SQLSentence = StringUtil.StringReplace( this.AV14SQLSentence, "&"+AV19CountParameter.gxTpr_Name+"&", GXt_char1) ;
                        }
                     }
                  }
                  else
                  {
                     // Only non-collection parameters reach this point, and only when binding is
                     // on.
                     AV25BindParametersAux.Add(AV10Parameter, 0);
                  }
                  AV28GXV1 = (int)(AV28GXV1+1) ;
               }
               // The bind helper receives the SQL after collection placeholders have been inlined,
               // along with the scalar parameters set aside above. Its output replaces the empty
               // bind list.
               if ( AV23UseParameterBinding )
               {
                  new GXplorer.Services.gxpl_processbindparameters(context ).execute( AV20DBMS,  AV14SQLSentence,  AV25BindParametersAux, out  this.AV24BindParameters) ;
               }
            }
         }
         cleanup();
      }

      /// <summary>
      /// Closes connections only for an instance that owns its context, then calls exitApplication.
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

      /// <summary>
      /// Recreates the work collections so that bind candidates and decoded items do not carry over
      /// between runs on the same instance.
      /// </summary>
      public override void initialize( )
      {
         AV15ParamSubstituted = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services")  ;
         AV10Parameter = new Sdtgxpl_Parameter(context);
         AV19CountParameter = new Sdtgxpl_Parameter(context);
         AV8Col = new GxSimpleCollection();
         GXt_char1 = "";
         AV25BindParametersAux = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services")  ;
         context.Gx_err = 0;
      }

   }

}
