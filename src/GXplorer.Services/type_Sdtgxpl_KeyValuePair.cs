/*
 * Holds a key and a value as two strings behind get/set properties, and is marked serializable.
 * The constructor stores the context and then calls initialize, which sets both strings to empty.
 * A fresh instance therefore never returns null unless a caller assigns null through a setter.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   [Serializable]
   public class Sdtgxpl_KeyValuePair : GxUserType
   {
      public Sdtgxpl_KeyValuePair( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Key
      {
         get { return gxTv_Sdtgxpl_KeyValuePair_Key ; }
         set { gxTv_Sdtgxpl_KeyValuePair_Key = value; }
      }

      public string gxTpr_Value
      {
         get { return gxTv_Sdtgxpl_KeyValuePair_Value ; }
         set { gxTv_Sdtgxpl_KeyValuePair_Value = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_KeyValuePair_Key = "";
         gxTv_Sdtgxpl_KeyValuePair_Value = "";
      }

      protected string gxTv_Sdtgxpl_KeyValuePair_Key ;
      protected string gxTv_Sdtgxpl_KeyValuePair_Value ;
   }

}
