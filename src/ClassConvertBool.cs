/*
 * Converts bool values to and from the words Yes/No or Да/Нет, choosing the pair from
 * ClassLoc.Lang on every call, and passes anything else to BooleanConverter.
 */
using System;
using System.ComponentModel;

namespace Comp
{
    public class ClassConvertBool : BooleanConverter
    {
        /// <summary>
        /// Matches are exact and case-sensitive. Any Lang other than en uses the Russian pair.
        /// </summary>
        string trueString_ru = "Да";
        string falseString_ru = "Нет";
        string trueString_en = "Yes";
        string falseString_en = "No";

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Text from the other language's pair, e.g. Нет while Lang is en, is not matched here.
            // It goes to the base converter, which accepts only true/false text and fails on
            // anything else.
            if (value is string)
            {
                if (ClassLoc.Lang == "en")
                {
                    if ((string)value == trueString_en)
                    {
                        return true;
                    }

                    if ((string)value == falseString_en)
                    {
                        return false;
                    }
                }
                else
                {
                    if ((string)value == trueString_ru)
                    {
                        return true;
                    }

                    if ((string)value == falseString_ru)
                    {
                        return false;
                    }
                }
            }

            return base.ConvertFrom(context, culture, value);
        }


        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Only bool-to-string conversion is localized; other value or target types use the
            // base conversion.
            if (destinationType == typeof(string) && value is bool)
            {
                if (ClassLoc.Lang == "en")
                {
                    if ((bool)value)
                    {
                        return trueString_en;
                    }

                    if (!(bool)value)
                    {
                        return falseString_en;
                    }
                }
                else
                {
                    if ((bool)value)
                    {
                        return trueString_ru;
                    }

                    if (!(bool)value)
                    {
                        return falseString_ru;
                    }
                }

            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

}
