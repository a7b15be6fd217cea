/*
 * Converts runtime values supplied by a caller into validated values for a query's declared
 * parameters. For each declared parameter, executePrivate works on a clone and looks for a
 * matching runtime parameter, either by position or by case-insensitive name. On a match, it
 * parses the value according to the declared type code. Collection parameters are decoded from
 * JSON, each element is checked, and the result is written back as JSON. Declared parameters with
 * no match keep their own value. Processing stops at the first invalid value or undecodable
 * collection, returning the parameters completed so far and a message built from a message
 * template.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_substituteparametervalues : GXProcedure
   {
      /// <summary>
      /// 1-based index into the declared parameters. In positional mode it is also the runtime
      /// position that must match.
      /// </summary>
      private int AV11i ;
      /// <summary>
      /// 1-based position of the runtime parameter being examined, compared with AV11i in
      /// positional mode.
      /// </summary>
      private int AV17PosRuntimeParam ;
      private int AV28GXV1 ;
      private int AV29GXV2 ;
      private string AV10ErrDsc ;
      private string AV22ValueIn ;
      private string AV23ValueOut ;
      private string GXt_char2 ;
      private string GXt_char3 ;
      /// <summary>
      /// True matches runtime parameters by order; false matches them by name.
      /// </summary>
      private bool AV16Positional ;
      private bool AV20Substitute ;
      private bool AV21ValidJSON ;
      private bool AV12IsValid ;
      private String aP4_ErrDsc ;
      /// <summary>
      /// Raw text values for one parameter: one item for a scalar, or the decoded items for a
      /// collection.
      /// </summary>
      [ObjectCollection(ItemType=typeof( string ))]
      private IGxCollection AV24ValuesIn ;
      /// <summary>
      /// Values that passed type parsing, in the same order as AV24ValuesIn.
      /// </summary>
      [ObjectCollection(ItemType=typeof( string ))]
      private IGxCollection AV25ValuesOut ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
      private IGxCollection AV14ParametersIn ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
      private IGxCollection AV19RuntimeParameters ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
      private IGxCollection AV15ParametersOut ;
      private IGxCollection aP3_ParametersOut ;
      private Sdtgxpl_Parameter AV13Parameter ;
      private Sdtgxpl_Parameter AV18RuntimePar ;
      public gxpl_substituteparametervalues( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true ;
         context.SetDefaultTheme("GeneXusX");
      }

      public gxpl_substituteparametervalues( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      /// <summary>
      /// ParametersOut is always a new collection, and the caller's ParametersIn items are not
      /// edited because each one is cloned first.
      /// </summary>
      public void execute( IGxCollection aP0_ParametersIn ,
                           IGxCollection aP1_RuntimeParameters ,
                           bool aP2_Positional ,
                           out IGxCollection aP3_ParametersOut ,
                           out String aP4_ErrDsc )
      {
         this.AV14ParametersIn = aP0_ParametersIn;
         this.AV19RuntimeParameters = aP1_RuntimeParameters;
         this.AV16Positional = aP2_Positional;
         this.AV15ParametersOut = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services")  ;
         this.AV10ErrDsc = "" ;
         initialize();
         executePrivate();
         aP3_ParametersOut=this.AV15ParametersOut;
         aP4_ErrDsc=this.AV10ErrDsc;
      }

      /// <summary>
      /// Works like execute, but returns the error description, which is empty when all values were
      /// valid.
      /// </summary>
      public String executeUdp( IGxCollection aP0_ParametersIn ,
                                IGxCollection aP1_RuntimeParameters ,
                                bool aP2_Positional ,
                                out IGxCollection aP3_ParametersOut )
      {
         this.AV14ParametersIn = aP0_ParametersIn;
         this.AV19RuntimeParameters = aP1_RuntimeParameters;
         this.AV16Positional = aP2_Positional;
         this.AV15ParametersOut = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services")  ;
         this.AV10ErrDsc = "" ;
         initialize();
         executePrivate();
         aP3_ParametersOut=this.AV15ParametersOut;
         aP4_ErrDsc=this.AV10ErrDsc;
         return AV10ErrDsc ;
      }

      /// <summary>
      /// Queues the work on the thread pool for a fresh instance whose context is configured from
      /// this one.
      /// </summary>
      public void executeSubmit( IGxCollection aP0_ParametersIn ,
                                 IGxCollection aP1_RuntimeParameters ,
                                 bool aP2_Positional ,
                                 out IGxCollection aP3_ParametersOut ,
                                 out String aP4_ErrDsc )
      {
         gxpl_substituteparametervalues objgxpl_substituteparametervalues;
         objgxpl_substituteparametervalues = new gxpl_substituteparametervalues();
         objgxpl_substituteparametervalues.AV14ParametersIn = aP0_ParametersIn;
         objgxpl_substituteparametervalues.AV19RuntimeParameters = aP1_RuntimeParameters;
         objgxpl_substituteparametervalues.AV16Positional = aP2_Positional;
         objgxpl_substituteparametervalues.AV15ParametersOut = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services")  ;
         objgxpl_substituteparametervalues.AV10ErrDsc = "" ;
         objgxpl_substituteparametervalues.context.SetSubmitInitialConfig(context);
         objgxpl_substituteparametervalues.initialize();
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback( executePrivateCatch ), objgxpl_substituteparametervalues);
         aP3_ParametersOut=this.AV15ParametersOut;
         aP4_ErrDsc=this.AV10ErrDsc;
      }

      /// <summary>
      /// Logs a background failure to the event log and rethrows it.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((gxpl_substituteparametervalues)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
            throw e;
         }
      }

      private void executePrivate( )
      {
         this.AV10ErrDsc = "" ;
         AV11i = 1 ;
         // An empty ParametersIn gives an empty output and no error. An empty runtime list copies
         // every declared parameter unchanged.
         while ( AV11i <= AV14ParametersIn.Count )
         {
            // Cloning keeps edits to Value from reaching the caller's input collection.
            AV13Parameter = ((Sdtgxpl_Parameter)((Sdtgxpl_Parameter)AV14ParametersIn.Item(AV11i)).Clone());
            AV17PosRuntimeParam = 0 ;
            AV28GXV1 = 1 ;
            while ( AV28GXV1 <= AV19RuntimeParameters.Count )
            {
               AV18RuntimePar = ((Sdtgxpl_Parameter)AV19RuntimeParameters.Item(AV28GXV1));
               AV17PosRuntimeParam = (int)(AV17PosRuntimeParam+1) ;
               if ( AV16Positional )
               {
                  // Positional example: with declared [A, B] and runtime [x, y, z], A takes x and
                  // B takes y. z is never matched because there is no third declared parameter.
                  AV20Substitute = AV17PosRuntimeParam == AV11i;
               }
               else
               {
                  // Name example: a runtime parameter named "region" matches a declared "REGION",
                  // because both names are upper-cased before comparison.
                  AV20Substitute = StringUtil.StrCmp(StringUtil.Upper(AV18RuntimePar.gxTpr_Name), StringUtil.Upper(AV13Parameter.gxTpr_Name)) == 0;
               }
               if ( AV20Substitute )
               {
                  AV24ValuesIn.Clear();
                  // For a collection, gxpl_safefromjson decodes the runtime text into the string
                  // list AV24ValuesIn and reports whether the text could be decoded.
                  if ( AV13Parameter.gxTpr_Iscollection )
                  {
                     new GXplorer.Services.gxpl_safefromjson(context ).execute( AV18RuntimePar.gxTpr_Value, out  this.AV24ValuesIn, out  this.AV21ValidJSON) ;
                  }
                  else
                  {
                     // A scalar is treated as a one-item list, so the same parsing loop serves
                     // both scalars and collections.
                     AV24ValuesIn.Add(AV18RuntimePar.gxTpr_Value, 0);
                     AV21ValidJSON = true;
                  }
                  if ( AV21ValidJSON )
                  {
                     AV25ValuesOut.Clear();
                     AV29GXV2 = 1 ;
                     while ( AV29GXV2 <= AV24ValuesIn.Count )
                     {
                        AV22ValueIn = AV24ValuesIn.GetString(AV29GXV2);
                        // Type codes I, R, B, D and T each go to their own parser, which returns
                        // the parsed text and a validity flag. Any other code keeps the text as
                        // given.
                        if ( StringUtil.StrCmp(AV13Parameter.gxTpr_Type, "I") == 0 )
                        {
                           new GXplorer.Services.gxpl_parseinteger(context ).execute( AV22ValueIn, out  this.AV23ValueOut, out  this.AV12IsValid) ;
                        }
                        else if ( StringUtil.StrCmp(AV13Parameter.gxTpr_Type, "R") == 0 )
                        {
                           new GXplorer.Services.gxpl_parsereal(context ).execute( AV22ValueIn, out  this.AV23ValueOut, out  this.AV12IsValid) ;
                        }
                        else if ( StringUtil.StrCmp(AV13Parameter.gxTpr_Type, "B") == 0 )
                        {
                           new GXplorer.Services.gxpl_parseboolean(context ).execute( AV22ValueIn, out  this.AV23ValueOut, out  this.AV12IsValid) ;
                        }
                        else if ( StringUtil.StrCmp(AV13Parameter.gxTpr_Type, "D") == 0 )
                        {
                           new GXplorer.Services.gxpl_parsedate(context ).execute( AV22ValueIn, out  this.AV23ValueOut, out  this.AV12IsValid) ;
                        }
                        else if ( StringUtil.StrCmp(AV13Parameter.gxTpr_Type, "T") == 0 )
                        {
                           new GXplorer.Services.gxpl_parsedatetime(context ).execute( AV22ValueIn, out  this.AV23ValueOut, out  this.AV12IsValid) ;
                        }
                        else
                        {
                           AV12IsValid = true;
                           AV23ValueOut = AV22ValueIn;
                        }
                        // The first invalid element stops the element loop. Its message puts the
                        // parameter name in place of %2 and the offending element in place of %1.
                        if ( AV12IsValid )
                        {
                           AV25ValuesOut.Add(AV23ValueOut, 0);
                        }
                        else
                        {
                           GXt_char2 = this.AV10ErrDsc;
                           new GXplorer.Services.gxpl_getmessage(context ).execute( "CollectionValueNotValid", out  GXt_char2) ;
                           GXt_char3 = this.AV10ErrDsc;
                           new GXplorer.Services.gxpl_getmessage(context ).execute( "ValueNotValid", out  GXt_char3) ;
                           // Both templates are fetched, and the collection template is chosen
                           // when the parameter is a collection.
                           this.AV10ErrDsc = AV13Parameter.gxTpr_Iscollection ? GXt_char2 : GXt_char3;
                           this.AV10ErrDsc = StringUtil.StringReplace( this.AV10ErrDsc, "%2", AV13Parameter.gxTpr_Name) ;
                           this.AV10ErrDsc = StringUtil.StringReplace( this.AV10ErrDsc, "%1", AV22ValueIn) ;
                           if (true) break;
                        }
                        AV29GXV2 = (int)(AV29GXV2+1) ;
                     }
                     // Value is overwritten only when every element parsed. Collections are
                     // written back as JSON text, and scalars as their single value.
                     if ( StringUtil.StrCmp(AV10ErrDsc, "") == 0 )
                     {
                        if ( AV13Parameter.gxTpr_Iscollection )
                        {
                           AV13Parameter.gxTpr_Value = AV25ValuesOut.ToJSonString(false);
                        }
                        else
                        {
                           AV13Parameter.gxTpr_Value = AV25ValuesOut.GetString(1);
                        }
                     }
                  }
                  else
                  {
                     // Collection text that cannot be decoded produces the JSONCollectionNotValid
                     // message, with the raw runtime value as %1.
                     GXt_char3 = this.AV10ErrDsc;
                     new GXplorer.Services.gxpl_getmessage(context ).execute( "JSONCollectionNotValid", out  GXt_char3) ;
                     this.AV10ErrDsc = GXt_char3;
                     this.AV10ErrDsc = StringUtil.StringReplace( this.AV10ErrDsc, "%2", AV13Parameter.gxTpr_Name) ;
                     this.AV10ErrDsc = StringUtil.StringReplace( this.AV10ErrDsc, "%1", AV18RuntimePar.gxTpr_Value) ;
                  }
                  // Only the first matching runtime parameter is used; later ones with the same
                  // name are ignored.
                  if (true) break;
               }
               AV28GXV1 = (int)(AV28GXV1+1) ;
            }
            // A parameter enters the output only when no error occurred. On error the outer loop
            // stops, so the output holds just the parameters before the failing one.
            if ( StringUtil.StrCmp(AV10ErrDsc, "") == 0 )
            {
               AV15ParametersOut.Add(AV13Parameter, 0);
            }
            else
            {
               if (true) break;
            }
            AV11i = (int)(AV11i+1) ;
         }
         cleanup();
      }

      /// <summary>
      /// Runs at the end of executePrivate after either loop exit. It closes connections only for
      /// an instance that owns its context.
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
      /// Work collections and parameter holders are recreated here before each run, so no values
      /// carry over from an earlier call on the same instance.
      /// </summary>
      public override void initialize( )
      {
         AV13Parameter = new Sdtgxpl_Parameter(context);
         AV18RuntimePar = new Sdtgxpl_Parameter(context);
         AV24ValuesIn = new GxSimpleCollection();
         AV25ValuesOut = new GxSimpleCollection();
         AV22ValueIn = "";
         AV23ValueOut = "";
         GXt_char2 = "";
         GXt_char3 = "";
         context.Gx_err = 0;
      }

   }

}
