// Stand-in for the host framework's settings library (RaltaLia.Settings), written from the module's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace RaltaLia.Settings
{
    /// <summary>A converter whose setting can be stepped with the mouse wheel.</summary>
    public interface IStepConverter
    {
        /// <summary>
        /// Moves the modifier's value by delta notches of its big step (small step when
        /// modifierDown), kept within Bottom and Up. x and y are the mouse position.
        /// </summary>
        void MouseWheel(int delta, int x, int y, bool modifierDown, SettingModifier modifier);
    }

    /// <summary>A converter told which modifier it serves when the modifier creates it.</summary>
    internal interface ISettingConverter
    {
        SettingModifier Modifier { get; set; }
    }

    /// <summary>
    /// Enumeration converter for the grid: offers the modifier's AllowedEnumValues (all values
    /// when null) as an exclusive list, and shows each value's translated text when its field
    /// has a Translation(resource, key) attribute, else its name.
    /// </summary>
    public class EnumerationConverter : EnumConverter, ISettingConverter
    {
        private SettingModifier modifier;

        /// <summary>Creates the converter for the enumeration type.</summary>
        public EnumerationConverter(Type type) : base(type)
        {
        }

        SettingModifier ISettingConverter.Modifier
        {
            get { return modifier; }
            set { modifier = value; }
        }

        /// <summary>True: the grid shows a list.</summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>True: only listed values are accepted.</summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>The modifier's allowed values, or every value of the enumeration.</summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            object[] allowed = modifier != null ? modifier.AllowedEnumValues : null;
            if (allowed == null)
            {
                return base.GetStandardValues(context);
            }
            List<object> values = new List<object>();
            foreach (object value in allowed)
            {
                if (value != null)
                {
                    values.Add(value);
                }
            }
            return new StandardValuesCollection(values.ToArray());
        }

        /// <summary>A value to its translated text (or name).</summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && EnumType.IsInstanceOfType(value))
            {
                string text = TextOf(value);
                if (text != null)
                {
                    return text;
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>A shown text (or name) back to its value.</summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                foreach (object candidate in Enum.GetValues(EnumType))
                {
                    if (TextOf(candidate) == text.Trim())
                    {
                        return candidate;
                    }
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        private string TextOf(object value)
        {
            string name = Enum.GetName(EnumType, value);
            if (name == null)
            {
                return null;
            }
            FieldInfo field = EnumType.GetField(name, BindingFlags.Public | BindingFlags.Static);
            TranslationAttribute translation = (TranslationAttribute)Attribute.GetCustomAttribute(field, typeof(TranslationAttribute));
            return translation == null ? name : Setting.GetText(EnumType.Assembly, translation.ResourceBaseName, translation.NameKey);
        }
    }

    /// <summary>
    /// Numeric converter for the grid: shows the value with the Validation format, and refuses
    /// typed text that is not a number of its type or lies outside the modifier's Bottom and Up.
    /// </summary>
    public abstract class NumericTypeConverter<T> : TypeConverter, IStepConverter, ISettingConverter where T : struct, IFormattable
    {
        private SettingModifier modifier;

        SettingModifier ISettingConverter.Modifier
        {
            get { return modifier; }
            set { modifier = value; }
        }

        /// <summary>Parses text of this number type.</summary>
        protected abstract bool TryParse(string text, CultureInfo culture, out T result);

        /// <summary>A stepped value as this number type.</summary>
        protected abstract T FromDouble(double value);

        /// <summary>Converts from string.</summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>Parses the text (in culture, else the current culture) and checks the limits.</summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            T result;
            if (!TryParse(text.Trim(), culture ?? CultureInfo.CurrentCulture, out result))
            {
                throw new ArgumentException("'" + text + "' is not a valid " + typeof(T).Name + ".");
            }
            NumericSetting.CheckRange(modifier, Convert.ToDouble(result, CultureInfo.InvariantCulture), text);
            return result;
        }

        /// <summary>Formats the value with the Validation format.</summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is T)
            {
                return ((T)value).ToString(modifier != null ? modifier.Format : null, culture ?? CultureInfo.CurrentCulture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>Steps the value within the limits.</summary>
        public void MouseWheel(int delta, int x, int y, bool modifierDown, SettingModifier modifier)
        {
            NumericSetting.Step(modifier, delta, modifierDown, v => FromDouble(v));
        }
    }

    /// <summary>Integer converter for the grid; stepped values are rounded.</summary>
    public class IntTypeConverter : NumericTypeConverter<int>
    {
        protected override bool TryParse(string text, CultureInfo culture, out int result)
        {
            return int.TryParse(text, NumberStyles.Integer | NumberStyles.AllowThousands, culture, out result);
        }

        protected override int FromDouble(double value)
        {
            return (int)Math.Round(value);
        }
    }

    /// <summary>Float converter for the grid.</summary>
    public class FloatTypeConverter : NumericTypeConverter<float>
    {
        protected override bool TryParse(string text, CultureInfo culture, out float result)
        {
            return float.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, culture, out result);
        }

        protected override float FromDouble(double value)
        {
            return (float)value;
        }
    }

    /// <summary>Limit check and wheel stepping shared by the numeric converters.</summary>
    internal static class NumericSetting
    {
        private static double ToDouble(object value)
        {
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public static void CheckRange(SettingModifier modifier, double value, string text)
        {
            if (modifier == null)
            {
                return;
            }
            if ((modifier.Bottom != null && value < ToDouble(modifier.Bottom)) || (modifier.Up != null && value > ToDouble(modifier.Up)))
            {
                throw new ArgumentException(string.Format("{0}: {1} is out of range. Enter a value from {2} to {3}.",
                    modifier.DisplayName, text.Trim(), modifier.Bottom, modifier.Up));
            }
        }

        public static void Step(SettingModifier modifier, int delta, bool modifierDown, Func<double, object> box)
        {
            if (modifier == null || delta == 0)
            {
                return;
            }
            object step = modifierDown ? modifier.SmallStep : modifier.BigStep;
            double value = ToDouble(modifier.Value) + delta * (step == null ? 1.0 : ToDouble(step));
            if (modifier.Up != null)
            {
                value = Math.Min(value, ToDouble(modifier.Up));
            }
            if (modifier.Bottom != null)
            {
                value = Math.Max(value, ToDouble(modifier.Bottom));
            }
            modifier.Value = box(value);
        }
    }
}
