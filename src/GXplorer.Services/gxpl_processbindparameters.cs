/*
 * Reorders bind parameters to match the order in which their placeholders appear in an SQL
 * sentence, for the DBMS names MySQL, Informix, DB2iSeries and DB2UDB. For any other DBMS, the
 * input collection is handed back as is. Each parameter's "&name&" marker is searched for
 * repeatedly, and each hit is recorded as a position/parameter-number pair. The pairs are sorted
 * by position when needed, and the output is rebuilt by looking each parameter number back up in
 * the input. Entry points set the inputs, create a fresh output collection, run initialize and
 * then executePrivate.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using GeneXus.XML;
using GeneXus.Utils;
using GeneXus.Reorg;
using GeneXus.Encryption;
namespace GXplorer.Services
{
   public class gxpl_processbindparameters : GXProcedure
   {
      /// <summary>
      /// 1-based index of the parameter being searched for; later reused for the parameter number
      /// read back from a pair.
      /// </summary>
      private int AV14ParNumber ;
      private int AV17StartPosition ;
      /// <summary>
      /// Position of the previous hit, carried across parameters, so a hit earlier than any earlier
      /// parameter's hit marks the list unsorted. It starts at the int default of 0.
      /// </summary>
      private int AV20LastPosition ;
      private int AV19i ;
      private string AV10DBMS ;
      private string AV16SQLSentence ;
      private string AV13ParName ;
      /// <summary>
      /// Stays true while hits arrive in rising position order, which lets the sort be skipped.
      /// </summary>
      private bool AV15Sorted ;
      private bool AV18Ascending ;
      private GeneXus.Utils.IGxCollection aP3_ProcessedBindParameters ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
      private GeneXus.Utils.IGxCollection AV9BindParameters ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
      private GeneXus.Utils.IGxCollection AV21ProcessedBindParameters ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_KeyValuePair ))]
      private GeneXus.Utils.IGxCollection AV12KeyValuePairList ;
      private Sdtgxpl_Parameter AV8BindParameter ;
      private Sdtgxpl_KeyValuePair AV11KeyValuePair ;

      public gxpl_processbindparameters( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("GeneXusX");
      }

      public gxpl_processbindparameters( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( string aP0_DBMS ,
                           string aP1_SQLSentence ,
                           GeneXus.Utils.IGxCollection aP2_BindParameters ,
                           out GeneXus.Utils.IGxCollection aP3_ProcessedBindParameters )
      {
         this.AV10DBMS = aP0_DBMS;
         this.AV16SQLSentence = aP1_SQLSentence;
         this.AV9BindParameters = aP2_BindParameters;
         this.AV21ProcessedBindParameters = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services")  ;
         initialize();
         executePrivate();
         aP3_ProcessedBindParameters=this.AV21ProcessedBindParameters;
      }

      public GeneXus.Utils.IGxCollection executeUdp( string aP0_DBMS ,
                                                     string aP1_SQLSentence ,
                                                     GeneXus.Utils.IGxCollection aP2_BindParameters )
      {
         this.AV10DBMS = aP0_DBMS;
         this.AV16SQLSentence = aP1_SQLSentence;
         this.AV9BindParameters = aP2_BindParameters;
         this.AV21ProcessedBindParameters = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services")  ;
         initialize();
         executePrivate();
         aP3_ProcessedBindParameters=this.AV21ProcessedBindParameters;
         return AV21ProcessedBindParameters ;
      }

      public void executeSubmit( string aP0_DBMS ,
                                 string aP1_SQLSentence ,
                                 GeneXus.Utils.IGxCollection aP2_BindParameters ,
                                 out GeneXus.Utils.IGxCollection aP3_ProcessedBindParameters )
      {
         gxpl_processbindparameters objgxpl_processbindparameters;
         objgxpl_processbindparameters = new gxpl_processbindparameters();
         objgxpl_processbindparameters.AV10DBMS = aP0_DBMS;
         objgxpl_processbindparameters.AV16SQLSentence = aP1_SQLSentence;
         objgxpl_processbindparameters.AV9BindParameters = aP2_BindParameters;
         objgxpl_processbindparameters.AV21ProcessedBindParameters = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services")  ;
         objgxpl_processbindparameters.context.SetSubmitInitialConfig(context);
         objgxpl_processbindparameters.initialize();
         // Returns without waiting for the queued run; the out value is this instance's
         // collection.
         System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(executePrivateCatch), objgxpl_processbindparameters);
         aP3_ProcessedBindParameters=this.AV21ProcessedBindParameters;
      }

      private void executePrivateCatch( Object stateInfo )
      {
         try
         {
            ((gxpl_processbindparameters)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("GeneXus X Evolution 2 U5 HF", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // Only these four names trigger reordering. The comparison is exact, so any other
         // spelling falls through to the else branch.
         if ( ( StringUtil.StrCmp(AV10DBMS, "MySQL") == 0 ) || ( StringUtil.StrCmp(AV10DBMS, "Informix") == 0 ) || ( StringUtil.StrCmp(AV10DBMS, "DB2iSeries") == 0 ) || ( StringUtil.StrCmp(AV10DBMS, "DB2UDB") == 0 ) )
         {
            AV15Sorted = true;
            AV12KeyValuePairList.Clear();
            AV14ParNumber = 1;
            while ( AV14ParNumber <= AV9BindParameters.Count )
            {
               AV8BindParameter = ((Sdtgxpl_Parameter)AV9BindParameters.Item(AV14ParNumber));
               // Example: parameter "id" is searched for as "&id&".
               AV13ParName = "&" + AV8BindParameter.gxTpr_Name + "&";
               AV17StartPosition = 1;
               // StringSearch gives a 1-based position, or 0 when there is no match. Restarting
               // one past each hit finds every occurrence, so a parameter used twice adds two
               // pairs and an unused one adds none.
               while ( AV17StartPosition > 0 )
               {
                  AV17StartPosition = StringUtil.StringSearch( AV16SQLSentence, AV13ParName, AV17StartPosition);
                  if ( AV17StartPosition > 0 )
                  {
                     AV11KeyValuePair = new Sdtgxpl_KeyValuePair(context);
                     // Both numbers become fixed-width 10-character strings padded on the left, so
                     // ordering the keys as text follows numeric position.
                     AV11KeyValuePair.gxTpr_Key = StringUtil.PadL( StringUtil.Str( (decimal)(AV17StartPosition), 8, 0), 10, "0");
                     AV11KeyValuePair.gxTpr_Value = StringUtil.PadL( StringUtil.Str( (decimal)(AV14ParNumber), 8, 0), 10, "0");
                     AV12KeyValuePairList.Add(AV11KeyValuePair, 0);
                     // Example: with params [a, b] in "... x=&b& AND y=&a&", a is found first at,
                     // say, 22, then b at 11. Since 11 < 22, the list is marked unsorted.
                     if ( AV17StartPosition < AV20LastPosition )
                     {
                        AV15Sorted = false;
                     }
                     AV20LastPosition = AV17StartPosition;
                     AV17StartPosition = (int)(AV17StartPosition+1);
                  }
               }
               AV14ParNumber = (int)(AV14ParNumber+1);
            }
            if ( ! AV15Sorted )
            {
               AV18Ascending = true;
               // Continuing the example, sorting puts (11, b) before (22, a), so the output
               // becomes [b, a].
               new gxpl_bubblesort(context ).execute(  AV18Ascending,  "C", ref  AV12KeyValuePairList) ;
            }
            AV21ProcessedBindParameters.Clear();
            AV19i = 1;
            while ( AV19i <= AV12KeyValuePairList.Count )
            {
               AV11KeyValuePair = ((Sdtgxpl_KeyValuePair)AV12KeyValuePairList.Item(AV19i));
               // The value parses back to the parameter's 1-based index in the input collection.
               AV14ParNumber = (int)(NumberUtil.Val( AV11KeyValuePair.gxTpr_Value, "."));
               // The output holds the input items themselves, one per occurrence, in placeholder
               // order.
               AV21ProcessedBindParameters.Add(((Sdtgxpl_Parameter)AV9BindParameters.Item(AV14ParNumber)), 0);
               AV19i = (int)(AV19i+1);
            }
         }
         else
         {
            // The output is the input collection object itself, neither copied nor reordered.
            AV21ProcessedBindParameters = AV9BindParameters;
         }
         cleanup();
      }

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
         // The pair list must exist before executePrivate clears it.
         AV12KeyValuePairList = new GxObjectCollection( context, "gxpl_KeyValuePair", "GXplorerServices", "Sdtgxpl_KeyValuePair", "GXplorer.Services");
         AV8BindParameter = new Sdtgxpl_Parameter(context);
         AV13ParName = "";
         AV11KeyValuePair = new Sdtgxpl_KeyValuePair(context);
         context.Gx_err = 0;
      }

   }

}
