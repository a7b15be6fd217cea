/*
 * Describes a data provider by name and application namespace, with its list of Sdtgxpl_Field
 * items and an Sdtgxpl_SDTItem. It is a plain property holder whose constructor stores the context
 * and then calls initialize, which sets both texts empty and creates an empty field collection and
 * a new SDTItem.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   [Serializable]
   public class Sdtgxpl_DataproviderInfo : GxUserType
   {
      /// <summary>
      /// Context is stored first because initialize passes it to the collection and the SDTItem.
      /// </summary>
      public Sdtgxpl_DataproviderInfo( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Name
      {
         get { return gxTv_Sdtgxpl_DataproviderInfo_Name ; }
         set { gxTv_Sdtgxpl_DataproviderInfo_Name = value; }
      }

      public string gxTpr_Applicationnamespace
      {
         get { return gxTv_Sdtgxpl_DataproviderInfo_Applicationnamespace ; }
         set { gxTv_Sdtgxpl_DataproviderInfo_Applicationnamespace = value; }
      }

      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      public IGxCollection gxTpr_Fields
      {
         get { return gxTv_Sdtgxpl_DataproviderInfo_Fields ; }
         set { gxTv_Sdtgxpl_DataproviderInfo_Fields = value; }
      }

      /// <summary>
      /// Of the same type that gxpl_xmlfieldtofields returns, with Iscollection taken from an
      /// SDTItem element; the getter hands out the held object, so changes made through it stick.
      /// </summary>
      public Sdtgxpl_SDTItem gxTpr_Sdtitem
      {
         get { return gxTv_Sdtgxpl_DataproviderInfo_Sdtitem ; }
         set { gxTv_Sdtgxpl_DataproviderInfo_Sdtitem = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_DataproviderInfo_Name = "";
         gxTv_Sdtgxpl_DataproviderInfo_Applicationnamespace = "";
         gxTv_Sdtgxpl_DataproviderInfo_Fields = new GxObjectCollection( context, "gxpl_Field", "GXplorerServices", "Sdtgxpl_Field", "GXplorer.Services");
         gxTv_Sdtgxpl_DataproviderInfo_Sdtitem = new Sdtgxpl_SDTItem(context);
      }

      protected string gxTv_Sdtgxpl_DataproviderInfo_Name ;
      protected string gxTv_Sdtgxpl_DataproviderInfo_Applicationnamespace ;
      protected IGxCollection gxTv_Sdtgxpl_DataproviderInfo_Fields ;
      protected Sdtgxpl_SDTItem gxTv_Sdtgxpl_DataproviderInfo_Sdtitem ;
   }

}
