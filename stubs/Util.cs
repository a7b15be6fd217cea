// Stand-in for the GeneXus runtime: the string, number and date functions of GeneXus.Utils, 1-based as GeneXus counts.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GeneXus.Utils
{
   public static class StringUtil
   {
      // 0 when equal, trailing blanks ignored.
      public static int StrCmp( string left, string right )
      {
         return string.CompareOrdinal((left ?? "").TrimEnd(' '), (right ?? "").TrimEnd(' '));
      }

      public static int Len( string text )
      {
         return (text ?? "").Length;
      }

      public static string Substring( string text, int from, int length )
      {
         text = text ?? "";
         if ( from < 1 )
         {
            length += from - 1;
            from = 1;
         }
         if ( from > text.Length || length <= 0 )
         {
            return "";
         }
         return text.Substring(from - 1, Math.Min(length, text.Length - from + 1));
      }

      // The 1-based position of what in text from the position given, 0 when absent.
      public static int StringSearch( string text, string what, int from )
      {
         text = text ?? "";
         if ( string.IsNullOrEmpty(what) || from < 1 || from > text.Length )
         {
            return 0;
         }
         return text.IndexOf(what, from - 1, StringComparison.Ordinal) + 1;
      }

      public static string StringReplace( string text, string what, string with )
      {
         return string.IsNullOrEmpty(what) ? (text ?? "") : (text ?? "").Replace(what, with ?? "");
      }

      public static string Trim( string text )
      {
         return (text ?? "").Trim();
      }

      // The number with its decimals, right-aligned in length.
      public static string Str( decimal number, int length, int decimals )
      {
         return Math.Round(number, decimals, MidpointRounding.AwayFromZero).ToString("F" + decimals, CultureInfo.InvariantCulture).PadLeft(length);
      }

      public static string PadL( string text, int length, string fill )
      {
         return (text ?? "").PadLeft(length, string.IsNullOrEmpty(fill) ? ' ' : fill[0]);
      }

      public static string Lower( string text )
      {
         return (text ?? "").ToLowerInvariant();
      }

      public static string Upper( string text )
      {
         return (text ?? "").ToUpperInvariant();
      }
   }

   public static class NumberUtil
   {
      // The number at the start of the text, blanks passed over; 0 when there is none.
      public static decimal Val( string text, string decimalPoint )
      {
         string number = "";
         bool point = false;
         foreach ( char c in text ?? "" )
         {
            if ( c == ' ' )
            {
               continue;
            }
            if ( char.IsDigit(c) || ( ( c == '-' || c == '+' ) && number == "" ) )
            {
               number += c;
            }
            else if ( c.ToString() == decimalPoint && !point )
            {
               point = true;
               number += '.';
            }
            else
            {
               break;
            }
         }
         decimal value;
         return decimal.TryParse(number, NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
      }

      public static decimal Int( decimal number )
      {
         return decimal.Truncate(number);
      }
   }

   public static class DateTimeUtil
   {
      // 1 = Sunday .. 7 = Saturday; 0 for the empty date.
      public static int Dow( DateTime date )
      {
         return date == DateTime.MinValue ? 0 : (int)date.DayOfWeek + 1;
      }
   }

   public static class GXUtil
   {
      public static void SaveToEventLog( string source, Exception exception )
      {
         Console.Error.WriteLine(source + ": " + exception);
      }
   }

   public static class GxRegex
   {
      public static IGxCollection Split( string text, string pattern )
      {
         GxSimpleCollection pieces = new GxSimpleCollection();
         foreach ( string piece in Regex.Split(text ?? "", pattern) )
         {
            pieces.Add(piece, 0);
         }
         return pieces;
      }
   }
}
