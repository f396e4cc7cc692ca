/*
 * Turns text entered for a geodatabase field into a value of that field's type, and separately
 * checks such text without keeping the result. Both paths apply the same TryParse rule for each
 * field type: integer to int, small integer to short, double to double, date to DateTime. Text
 * that fails to parse gives null or false, and every other field type passes the string through
 * unchanged or counts as valid.
 */
using System;

using ESRI.ArcGIS.Geodatabase;
using MiraVia.Geometry;
namespace ArcMiraViaTools
{
    class ArcUtil
    {
        public static object CreateValueObjectForField(IField field, string value)
        {
            int intV;
            switch (field.Type)
            {
                case esriFieldType.esriFieldTypeInteger:
                    // TryParse without a culture argument follows the current culture, so decimal
                    // and date separators depend on the machine's settings.
                    if (int.TryParse(value, out intV))
                        return intV;
                    else
                        return null;
                case esriFieldType.esriFieldTypeSmallInteger:
                    short shortV;
                    // Values outside the short range fail here; for example "40000" yields null
                    // because it exceeds 32767.
                    if (short.TryParse(value, out shortV))
                        return shortV;
                    else
                        return null;
                case esriFieldType.esriFieldTypeDouble:
                    double dblV;
                    if (double.TryParse(value, out dblV))
                        return dblV;
                    else
                        return null;
                case esriFieldType.esriFieldTypeDate:
                    DateTime dtV;
                    if (DateTime.TryParse(value, out dtV))
                        return dtV;
                    else
                        return null;
                default:
                    return value;
            }

        }
        /// <summary>
        /// Only the field's type matters, so this forwards to the overload that takes the type
        /// directly.
        /// </summary>
        public static bool VerifyFieldValue(IField field, string value)
        {
            return VerifyFieldValue(field.Type, value);

        }
        public static bool VerifyFieldValue(esriFieldType fieldType, string value)
        {
            int intV;
            double dblV;
            DateTime dtV;
            switch (fieldType)
            {
                case esriFieldType.esriFieldTypeInteger:
                    if (int.TryParse(value, out intV))
                        return true;
                    else
                        return false;
                case esriFieldType.esriFieldTypeSmallInteger:
                    short shortV;
                    if (short.TryParse(value, out shortV))
                        return true;
                    else
                        return false;
                case esriFieldType.esriFieldTypeDouble:
                    if (double.TryParse(value, out dblV))
                        return true;
                    else
                        return false;
                case esriFieldType.esriFieldTypeDate:
                    if (DateTime.TryParse(value, out dtV))
                        return true;
                    else
                        return false;
                // Any other field type, text included, is accepted without a check.
                default:
                    return true;
            }
        }

    }
}
