/*
 * Describes a query: a name, a datastore string, a nested connection-info object, the SQL text,
 * and two typed collections, one of Sdtgxpl_Parameter and one of Sdtgxpl_Field items. Both classes
 * save the context in the constructor before calling initialize, because initialize passes that
 * context on to the nested object and to both collections. After construction every string is
 * empty and every reference is a new empty object, so callers can add to Parameters or Fields at
 * once.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
namespace GXplorer.Services
{
   [Serializable]
   public class Sdtgxpl_QueryInfo : GxUserType
   {
      public Sdtgxpl_QueryInfo( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Name
      {
         get { return gxTv_Sdtgxpl_QueryInfo_Name ; }
         set { gxTv_Sdtgxpl_QueryInfo_Name = value; }
      }

      /// <summary>
      /// Kept apart from Connectioninfo's own Datastore; nothing here copies one value to the
      /// other.
      /// </summary>
      public string gxTpr_Datastore
      {
         get { return gxTv_Sdtgxpl_QueryInfo_Datastore ; }
         set { gxTv_Sdtgxpl_QueryInfo_Datastore = value; }
      }

      public Sdtgxpl_QueryInfo_Connectioninfo gxTpr_Connectioninfo
      {
         get { return gxTv_Sdtgxpl_QueryInfo_Connectioninfo ; }
         set { gxTv_Sdtgxpl_QueryInfo_Connectioninfo = value; }
      }

      public string gxTpr_Sqlsentence
      {
         get { return gxTv_Sdtgxpl_QueryInfo_Sqlsentence ; }
         set { gxTv_Sdtgxpl_QueryInfo_Sqlsentence = value; }
      }

      /// <summary>
      /// The attribute records the item type, but the setter takes any IGxCollection as given, null
      /// included.
      /// </summary>
      [ObjectCollection(ItemType=typeof( Sdtgxpl_Parameter ))]
      public IGxCollection gxTpr_Parameters
      {
         get { return gxTv_Sdtgxpl_QueryInfo_Parameters ; }
         set { gxTv_Sdtgxpl_QueryInfo_Parameters = value; }
      }

      [ObjectCollection(ItemType=typeof( Sdtgxpl_Field ))]
      public IGxCollection gxTpr_Fields
      {
         get { return gxTv_Sdtgxpl_QueryInfo_Fields ; }
         set { gxTv_Sdtgxpl_QueryInfo_Fields = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_QueryInfo_Name = "";
         gxTv_Sdtgxpl_QueryInfo_Datastore = "";
         // Reads context, so it relies on the constructor having assigned it first.
         gxTv_Sdtgxpl_QueryInfo_Connectioninfo = new Sdtgxpl_QueryInfo_Connectioninfo(context);
         gxTv_Sdtgxpl_QueryInfo_Sqlsentence = "";
         // The type name, class name and namespace passed here match Sdtgxpl_Parameter in this
         // namespace, and must be kept in step if that class is renamed or moved.
         gxTv_Sdtgxpl_QueryInfo_Parameters = new GxObjectCollection( context, "gxpl_Parameter", "GXplorerServices", "Sdtgxpl_Parameter", "GXplorer.Services");
         gxTv_Sdtgxpl_QueryInfo_Fields = new GxObjectCollection( context, "gxpl_Field", "GXplorerServices", "Sdtgxpl_Field", "GXplorer.Services");
      }

      protected string gxTv_Sdtgxpl_QueryInfo_Name ;
      protected string gxTv_Sdtgxpl_QueryInfo_Datastore ;
      protected Sdtgxpl_QueryInfo_Connectioninfo gxTv_Sdtgxpl_QueryInfo_Connectioninfo ;
      protected string gxTv_Sdtgxpl_QueryInfo_Sqlsentence ;
      protected IGxCollection gxTv_Sdtgxpl_QueryInfo_Parameters ;
      protected IGxCollection gxTv_Sdtgxpl_QueryInfo_Fields ;
   }

   /// <summary>
   /// Nested object holding only a datastore string; QueryInfo creates one in its initialize.
   /// </summary>
   [Serializable]
   public class Sdtgxpl_QueryInfo_Connectioninfo : GxUserType
   {
      public Sdtgxpl_QueryInfo_Connectioninfo( IGxContext context )
      {
         this.context = context;
         initialize();
      }

      public string gxTpr_Datastore
      {
         get { return gxTv_Sdtgxpl_QueryInfo_Connectioninfo_Datastore ; }
         set { gxTv_Sdtgxpl_QueryInfo_Connectioninfo_Datastore = value; }
      }

      public void initialize( )
      {
         gxTv_Sdtgxpl_QueryInfo_Connectioninfo_Datastore = "";
      }

      protected string gxTv_Sdtgxpl_QueryInfo_Connectioninfo_Datastore ;
   }

}
