/*
 * Describes one conditional style rule as an operator text, two decimal values and a style text.
 * It has plain get and set properties and no evaluation logic. initialize, run from the
 * constructor, sets both texts empty and both values to zero.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   [Serializable]
   public class Sdtgxpl_ConditionalStyle : GxUserType
   {
      public Sdtgxpl_ConditionalStyle( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Operator
      {
         get { return gxTv_Sdtgxpl_ConditionalStyle_Operator ; }
         set { gxTv_Sdtgxpl_ConditionalStyle_Operator = value; }
      }

      /// <summary>
      /// Decimal, so values keep their exact decimal digits rather than binary rounding.
      /// </summary>
      public decimal gxTpr_Value1
      {
         get { return gxTv_Sdtgxpl_ConditionalStyle_Value1 ; }
         set { gxTv_Sdtgxpl_ConditionalStyle_Value1 = value; }
      }

      /// <summary>
      /// A second value held alongside Value1; nothing here requires it to be used or to be no
      /// smaller than Value1.
      /// </summary>
      public decimal gxTpr_Value2
      {
         get { return gxTv_Sdtgxpl_ConditionalStyle_Value2 ; }
         set { gxTv_Sdtgxpl_ConditionalStyle_Value2 = value; }
      }

      public string gxTpr_Style
      {
         get { return gxTv_Sdtgxpl_ConditionalStyle_Style ; }
         set { gxTv_Sdtgxpl_ConditionalStyle_Style = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_ConditionalStyle_Operator = "";
         gxTv_Sdtgxpl_ConditionalStyle_Value1 = 0;
         gxTv_Sdtgxpl_ConditionalStyle_Value2 = 0;
         gxTv_Sdtgxpl_ConditionalStyle_Style = "";
      }

      protected string gxTv_Sdtgxpl_ConditionalStyle_Operator ;
      protected decimal gxTv_Sdtgxpl_ConditionalStyle_Value1 ;
      protected decimal gxTv_Sdtgxpl_ConditionalStyle_Value2 ;
      protected string gxTv_Sdtgxpl_ConditionalStyle_Style ;
   }

}
