/*
 * Tests a decimal value against one conditional style and returns the outcome through the out
 * parameter. The style's Operator chooses a comparison with Value1, or for IN an inclusive range
 * from Value1 to Value2. With Value1 10 and Value2 20, IN holds for both 10 and 20. If Value1
 * exceeds Value2, no value satisfies IN.
 */
using System;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GXplorer.Services
{
   public class gxpl_evaluatecondition : GXProcedure
   {
      public gxpl_evaluatecondition( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( Sdtgxpl_ConditionalStyle aP0_ConditionalStyle ,
                           decimal aP1_Value ,
                           out bool aP2_ConditionSatisfied )
      {
         this.AV8ConditionalStyle = aP0_ConditionalStyle;
         this.AV9Value = aP1_Value;
         // The result starts false and is copied to the out parameter only after executePrivate
         // ends.
         this.AV10ConditionSatisfied = false ;
         initialize();
         executePrivate();
         aP2_ConditionSatisfied=this.AV10ConditionSatisfied;
      }

      private void executePrivate( )
      {
         // The recognised codes are EQ, NE, LT, LE, GT, GE and IN. The tested value is always on
         // the left, so LT means value < Value1.
         if ( StringUtil.StrCmp(AV8ConditionalStyle.gxTpr_Operator, "EQ") == 0 )
         {
            AV10ConditionSatisfied = (bool)(AV9Value==AV8ConditionalStyle.gxTpr_Value1);
         }
         else if ( StringUtil.StrCmp(AV8ConditionalStyle.gxTpr_Operator, "NE") == 0 )
         {
            AV10ConditionSatisfied = (bool)(AV9Value!=AV8ConditionalStyle.gxTpr_Value1);
         }
         else if ( StringUtil.StrCmp(AV8ConditionalStyle.gxTpr_Operator, "LT") == 0 )
         {
            AV10ConditionSatisfied = (bool)(AV9Value<AV8ConditionalStyle.gxTpr_Value1);
         }
         else if ( StringUtil.StrCmp(AV8ConditionalStyle.gxTpr_Operator, "LE") == 0 )
         {
            AV10ConditionSatisfied = (bool)(AV9Value<=AV8ConditionalStyle.gxTpr_Value1);
         }
         else if ( StringUtil.StrCmp(AV8ConditionalStyle.gxTpr_Operator, "GT") == 0 )
         {
            AV10ConditionSatisfied = (bool)(AV9Value>AV8ConditionalStyle.gxTpr_Value1);
         }
         else if ( StringUtil.StrCmp(AV8ConditionalStyle.gxTpr_Operator, "GE") == 0 )
         {
            AV10ConditionSatisfied = (bool)(AV9Value>=AV8ConditionalStyle.gxTpr_Value1);
         }
         else if ( StringUtil.StrCmp(AV8ConditionalStyle.gxTpr_Operator, "IN") == 0 )
         {
            /* Between Value1 and Value2, both included */
            AV10ConditionSatisfied = (bool)((AV9Value>=AV8ConditionalStyle.gxTpr_Value1)&&(AV9Value<=AV8ConditionalStyle.gxTpr_Value2));
         }
         else
         {
            // Any other operator code never satisfies the condition, whatever the value.
            AV10ConditionSatisfied = false;
         }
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

      private decimal AV9Value ;
      private bool AV10ConditionSatisfied ;
      private Sdtgxpl_ConditionalStyle AV8ConditionalStyle ;
   }

}
