// Stand-in for the GeneXus runtime: GxUserType, the base of the structured data types, with JSON and Clone built on their gxTpr_ properties.
using System;
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using GeneXus.Application;

namespace GeneXus.Utils
{
   public abstract class GxUserType
   {
      const string Prefix = "gxTpr_";
      protected IGxContext context;

      public string ToJSonString( bool includeState )
      {
         return ToJsonObject().ToJsonString();
      }

      // False, and the object as it was, when the text is not a JSON object.
      public bool FromJSonString( string json )
      {
         JsonObject obj;
         try
         {
            obj = JsonNode.Parse(json ?? "") as JsonObject;
         }
         catch ( JsonException )
         {
            return false;
         }
         if ( obj == null )
         {
            return false;
         }
         LoadJsonObject(obj);
         return true;
      }

      public object Clone( )
      {
         GxUserType copy = (GxUserType)Activator.CreateInstance(GetType(), context);
         copy.LoadJsonObject(ToJsonObject());
         return copy;
      }

      PropertyInfo[] Properties( )
      {
         return Array.FindAll(GetType().GetProperties(), p => p.Name.StartsWith(Prefix, StringComparison.Ordinal));
      }

      internal JsonObject ToJsonObject( )
      {
         JsonObject obj = new JsonObject();
         foreach ( PropertyInfo property in Properties() )
         {
            obj[property.Name.Substring(Prefix.Length)] = GxJson.ToNode(property.GetValue(this));
         }
         return obj;
      }

      internal void LoadJsonObject( JsonObject obj )
      {
         foreach ( PropertyInfo property in Properties() )
         {
            JsonNode node;
            if ( !obj.TryGetPropertyValue(property.Name.Substring(Prefix.Length), out node) || node == null )
            {
               continue;
            }
            object current = property.GetValue(this);
            if ( current is GxUserType && node is JsonObject )
            {
               ((GxUserType)current).LoadJsonObject((JsonObject)node);
            }
            else if ( current is GxSimpleCollection && node is JsonArray )
            {
               ((GxSimpleCollection)current).LoadJsonArray((JsonArray)node);
            }
            else if ( property.CanWrite && node is JsonValue )
            {
               property.SetValue(this, GxJson.Convert(GxJson.SimpleValue(node), property.PropertyType));
            }
         }
      }
   }

   static class GxJson
   {
      public static JsonNode ToNode( object value )
      {
         if ( value is GxUserType )
         {
            return ((GxUserType)value).ToJsonObject();
         }
         if ( value is GxSimpleCollection )
         {
            return ((GxSimpleCollection)value).ToJsonArray();
         }
         if ( value is bool )
         {
            return JsonValue.Create((bool)value);
         }
         if ( value is string || value == null || value is DateTime )
         {
            return JsonValue.Create(Text(value));
         }
         return JsonValue.Create(System.Convert.ToDecimal(value, CultureInfo.InvariantCulture));
      }

      // A JSON value as a string, a decimal or a boolean.
      public static object SimpleValue( JsonNode node )
      {
         if ( node == null )
         {
            return "";
         }
         switch ( node.GetValueKind() )
         {
            case JsonValueKind.String:
               return node.GetValue<string>();
            case JsonValueKind.Number:
               return node.GetValue<decimal>();
            case JsonValueKind.True:
               return true;
            case JsonValueKind.False:
               return false;
            default:
               return node.ToJsonString();
         }
      }

      public static object Convert( object value, Type type )
      {
         if ( type == typeof(string) )
         {
            return Text(value);
         }
         if ( type == typeof(bool) )
         {
            return value is bool ? value : StringUtil.StrCmp(StringUtil.Lower(Text(value)), "true") == 0 || StringUtil.StrCmp(Text(value), "1") == 0;
         }
         if ( value is string )
         {
            value = NumberUtil.Val((string)value, ".");
         }
         return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
      }

      public static string Text( object value )
      {
         if ( value is DateTime )
         {
            return ((DateTime)value).ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture);
         }
         if ( value is bool )
         {
            return (bool)value ? "true" : "false";
         }
         return System.Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
      }
   }
}
