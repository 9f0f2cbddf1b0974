/*
 * Rewrites a copied cell's display text as a plain number in the current culture when the cell
 * holds a numeric type, and returns false so callers keep the raw text otherwise.
 */
using System;
using System.Globalization;

namespace CYLATRO.Wawi.ListView.GridControlBehavior;

internal static class ClipboardValueFormatter
{
   internal static bool TryFormatNumericValue( string displayText, Type? fieldType, object? cellValue, out string? formattedText )
   {
      formattedText = null;
      if ( string.IsNullOrEmpty( displayText ) ) return false;
      if ( !IsNumericCell( fieldType, cellValue ) ) return false;

      // Culture-aware parse using the UI's current culture.
      if ( !decimal.TryParse( displayText, NumberStyles.Number, CultureInfo.CurrentCulture, out var numeric ) )
         return false; // e.g. "12 Volumen(l)", "12.0 kg" → caller falls back to raw text

      // Parsing and reprinting drops the group separators the parse accepted: with a German
      // culture, display text 1.234,50 parses to 1234.50 and is written as 1234,50.
      formattedText = numeric.ToString( CultureInfo.CurrentCulture );
      return true;
   }

   private static bool IsNumericCell( Type? fieldType, object? cellValue )
   {
      // The declared field type decides unless it is object, in which case the runtime type of the
      // value is checked; a null value then counts as not numeric.
      if ( fieldType is { } ft && ft != typeof( object ) )
         return IsNumericType( ft );
      return IsNumericType( cellValue?.GetType() );
   }

   private static bool IsNumericType( Type? type )
   {
      if ( type == null )
         return false;

      var underlying = Nullable.GetUnderlyingType( type ) ?? type;
      // Enums are excluded explicitly because their type code is that of the underlying integer
      // type.
      if ( underlying.IsEnum )
         return false;

      return Type.GetTypeCode( underlying ) switch
      {
         TypeCode.SByte or TypeCode.Byte
            or TypeCode.Int16 or TypeCode.UInt16
            or TypeCode.Int32 or TypeCode.UInt32
            or TypeCode.Int64 or TypeCode.UInt64
            or TypeCode.Single or TypeCode.Double
            or TypeCode.Decimal => true,
         _ => false
      };
   }
}
