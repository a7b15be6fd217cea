/*
 * Sorts a collection of key-value pairs in place by Key, ascending or descending. Keys compare as
 * numbers when KeyType is N and as text otherwise. The caller passes the collection by ref and
 * gets the same collection back, reordered. Passes over 1-based positions repeat until one pass
 * makes no swap.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_bubblesort : GXProcedure
   {
      public gxpl_bubblesort( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( bool aP0_Ascending ,
                           string aP1_KeyType ,
                           ref IGxCollection aP2_KeyValuePairs )
      {
         this.AV8Ascending = aP0_Ascending;
         this.AV9KeyType = aP1_KeyType;
         this.AV10KeyValuePairs = aP2_KeyValuePairs;
         initialize();
         executePrivate();
         aP2_KeyValuePairs=this.AV10KeyValuePairs;
      }

      private void executePrivate( )
      {
         /* Sorts by Key: as characters (C) or as numbers (N) */
         AV13Last = AV10KeyValuePairs.Count;
         AV14Swapped = true;
         while ( AV14Swapped )
         {
            AV14Swapped = false;
            AV15i = 1;
            // Neighbours at i and i+1 are compared; with fewer than two items no comparison
            // happens and the collection is unchanged.
            while ( AV15i < AV13Last )
            {
               AV11KeyValuePair = ((Sdtgxpl_KeyValuePair)AV10KeyValuePairs.Item(AV15i));
               AV12NextKeyValuePair = ((Sdtgxpl_KeyValuePair)AV10KeyValuePairs.Item(AV15i+1));
               if ( StringUtil.StrCmp(AV9KeyType, "N") == 0 )
               {
                  // Numeric keys are parsed with "." as decimal point: for keys 10 and 9, type N
                  // gives 1 and swaps them when ascending, while a text comparison already puts 10
                  // before 9.
                  AV16Comparison = Math.Sign( NumberUtil.Val( AV11KeyValuePair.gxTpr_Key, ".")-NumberUtil.Val( AV12NextKeyValuePair.gxTpr_Key, "."));
               }
               else
               {
                  AV16Comparison = Math.Sign( StringUtil.StrCmp(AV11KeyValuePair.gxTpr_Key, AV12NextKeyValuePair.gxTpr_Key));
               }
               if ( ( AV8Ascending && ( AV16Comparison > 0 ) ) || ( ! AV8Ascending && ( AV16Comparison < 0 ) ) )
               {
                  // To swap, the next item is removed and reinserted at position i, ahead of the
                  // current one; equal keys never swap, so their order is kept.
                  AV10KeyValuePairs.RemoveItem(AV15i+1);
                  AV10KeyValuePairs.Add(AV12NextKeyValuePair, AV15i);
                  AV14Swapped = true;
               }
               AV15i = (int)(AV15i+1);
            }
            // Each pass moves the largest key (or the smallest, when descending) to the end, so
            // the next pass can stop one place earlier.
            AV13Last = (int)(AV13Last-1);
         }
         cleanup();
      }

      public void cleanup( )
      {
         exitApplication();
      }

      public override void initialize( )
      {
         AV11KeyValuePair = new Sdtgxpl_KeyValuePair(context);
         AV12NextKeyValuePair = new Sdtgxpl_KeyValuePair(context);
         context.Gx_err = 0;
      }

      private int AV13Last ;
      private int AV15i ;
      private int AV16Comparison ;
      private string AV9KeyType ;
      private bool AV8Ascending ;
      private bool AV14Swapped ;
      [ObjectCollection(ItemType=typeof( Sdtgxpl_KeyValuePair ))]
      private IGxCollection AV10KeyValuePairs ;
      private Sdtgxpl_KeyValuePair AV11KeyValuePair ;
      private Sdtgxpl_KeyValuePair AV12NextKeyValuePair ;
   }

}
