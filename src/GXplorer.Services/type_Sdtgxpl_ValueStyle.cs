/*
 * Pairs a value string with a style string behind get/set properties. The constructor stores the
 * context and then calls initialize, which empties both. Neither is null until a caller assigns
 * null.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   [Serializable]
   public class Sdtgxpl_ValueStyle : GxUserType
   {
      public Sdtgxpl_ValueStyle( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Value
      {
         get { return gxTv_Sdtgxpl_ValueStyle_Value ; }
         set { gxTv_Sdtgxpl_ValueStyle_Value = value; }
      }

      public string gxTpr_Style
      {
         get { return gxTv_Sdtgxpl_ValueStyle_Style ; }
         set { gxTv_Sdtgxpl_ValueStyle_Style = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_ValueStyle_Value = "";
         gxTv_Sdtgxpl_ValueStyle_Style = "";
      }

      protected string gxTv_Sdtgxpl_ValueStyle_Value ;
      protected string gxTv_Sdtgxpl_ValueStyle_Style ;
   }

}
