/*
 * Stateless decimal math helpers whose constructor ignores its context. floor, ceiling and abs
 * stay in decimal, while fractional powers and log pass through double.
 */
using System;
using GeneXus.Application;
namespace GXplorer.Services
{
   // External object: mathematical functions on decimals.
   public class Sdtgxpl_MathFunctions
   {
      public Sdtgxpl_MathFunctions( IGxContext context )
      {
      }

      // Whole exponents, negative ones included, are worked out exactly.
      public decimal pow( decimal number, decimal exponent )
      {
         if ( exponent != decimal.Truncate( exponent) )
         {
            // A fractional exponent goes through double, so pow(4, 0.5) is computed as 4.0^0.5 and
            // carries only double precision.
            return (decimal)(Math.Pow( (double)(number), (double)(exponent)));
         }
         decimal result = 1 ;
         // Multiplies |exponent| times: pow(2, -3) builds 8 and is then inverted to 0.125. An
         // exponent of 0 skips the loop and gives 1, even for base 0.
         for ( decimal i = 0 ; i < Math.Abs( exponent) ; i++ )
         {
            result = result*number ;
         }
         // A zero base with a negative whole exponent divides by zero here and throws
         // DivideByZeroException.
         return ( exponent < 0 ) ? 1/result : result ;
      }

      public decimal floor( decimal number )
      {
         return Math.Floor( number);
      }

      public decimal ceiling( decimal number )
      {
         return Math.Ceiling( number);
      }

      public decimal abs( decimal number )
      {
         return Math.Abs( number);
      }

      // The natural logarithm.
      public decimal log( decimal number )
      {
         // Zero or negative input makes Math.Log return -Infinity or NaN, and the cast to decimal
         // then throws OverflowException.
         return (decimal)(Math.Log( (double)(number)));
      }
   }
}
