// Stand-in for the GeneXus runtime: the 1-based collections of GeneXus.Utils, with their JSON form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;
using GeneXus.Application;

namespace GeneXus.Utils
{
   [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
   public class ObjectCollectionAttribute : Attribute
   {
      public Type ItemType { get; set; }
   }

   public interface IGxCollection
   {
      int Count { get; }
      object Item( int index );
      string GetString( int index );
      decimal GetNumeric( int index );
      void Add( object item, int index );
      void RemoveItem( int index );
      void Clear( );
      int IndexOf( object item );
      string ToJSonString( bool includeState );
      bool FromJSonString( string json );
   }

   // A collection of simple values: strings, numbers, booleans, dates.
   public class GxSimpleCollection : IGxCollection
   {
      protected readonly List<object> items = new List<object>();

      public int Count
      {
         get { return items.Count; }
      }

      public object Item( int index )
      {
         return items[index - 1];
      }

      public string GetString( int index )
      {
         return GxJson.Text(items[index - 1]);
      }

      public decimal GetNumeric( int index )
      {
         object item = items[index - 1];
         return item is string ? NumberUtil.Val((string)item, ".") : Convert.ToDecimal(item, CultureInfo.InvariantCulture);
      }

      // Index 0 appends; any other inserts the item at that 1-based position.
      public void Add( object item, int index )
      {
         if ( index == 0 )
         {
            items.Add(item);
         }
         else
         {
            items.Insert(index - 1, item);
         }
      }

      public void RemoveItem( int index )
      {
         items.RemoveAt(index - 1);
      }

      public void Clear( )
      {
         items.Clear();
      }

      // The 1-based position of the first item equal to this one, 0 when absent.
      public int IndexOf( object item )
      {
         for ( int i = 0; i < items.Count; i++ )
         {
            if ( Equals(items[i], item) || ( !( items[i] is GxUserType ) && StringUtil.StrCmp(GxJson.Text(items[i]), GxJson.Text(item)) == 0 ) )
            {
               return i + 1;
            }
         }
         return 0;
      }

      public string ToJSonString( bool includeState )
      {
         return ToJsonArray().ToJsonString();
      }

      // False, and the collection as it was, when the text is not a JSON array.
      public bool FromJSonString( string json )
      {
         JsonArray array;
         try
         {
            array = JsonNode.Parse(json ?? "") as JsonArray;
         }
         catch ( JsonException )
         {
            return false;
         }
         if ( array == null )
         {
            return false;
         }
         LoadJsonArray(array);
         return true;
      }

      internal JsonArray ToJsonArray( )
      {
         JsonArray array = new JsonArray();
         foreach ( object item in items )
         {
            array.Add(GxJson.ToNode(item));
         }
         return array;
      }

      internal void LoadJsonArray( JsonArray array )
      {
         items.Clear();
         foreach ( JsonNode node in array )
         {
            items.Add(ItemOf(node));
         }
      }

      protected virtual object ItemOf( JsonNode node )
      {
         return GxJson.SimpleValue(node);
      }
   }

   // A collection of structured data types, named as GeneXus names them.
   public class GxObjectCollection : GxSimpleCollection
   {
      readonly IGxContext context;
      readonly string typeName;

      public GxObjectCollection( IGxContext context, string name, string nameSpace, string type, string typeNameSpace )
      {
         this.context = context;
         typeName = typeNameSpace + "." + type;
      }

      protected override object ItemOf( JsonNode node )
      {
         GxUserType item = (GxUserType)Activator.CreateInstance(ItemType(), context);
         if ( node is JsonObject )
         {
            item.LoadJsonObject((JsonObject)node);
         }
         return item;
      }

      Type ItemType( )
      {
         foreach ( System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies() )
         {
            Type type = assembly.GetType(typeName);
            if ( type != null )
            {
               return type;
            }
         }
         throw new TypeLoadException(typeName);
      }
   }
}
