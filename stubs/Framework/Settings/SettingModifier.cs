// Stand-in for the host framework's settings library (RaltaLia.Settings), written from the module's calls.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace RaltaLia.Settings
{
    /// <summary>
    /// One property of a Setting: its value, and the state a property grid shows (visibility,
    /// read-only, allowed enumeration values, limits, display name, category), initialised from
    /// the property's attributes.
    /// </summary>
    public class SettingModifier
    {
        private readonly Setting owner;
        private readonly PropertyInfo property;
        private readonly TranslationAttribute translation;
        private bool visible;
        private bool readOnly;
        private object[] allowedEnumValues;
        private object up;
        private object bottom;
        private string displayName;
        private string description;
        private string categoryText;
        private string categoryKey;
        private int categoryOrder;
        private TypeConverter converter;

        internal SettingModifier(Setting owner, PropertyInfo property)
        {
            this.owner = owner;
            this.property = property;
            translation = (TranslationAttribute)Attribute.GetCustomAttribute(property, typeof(TranslationAttribute));

            BrowsableAttribute browsable = (BrowsableAttribute)Attribute.GetCustomAttribute(property, typeof(BrowsableAttribute));
            visible = browsable == null || browsable.Browsable;
            ReadOnlyAttribute ro = (ReadOnlyAttribute)Attribute.GetCustomAttribute(property, typeof(ReadOnlyAttribute));
            readOnly = (ro != null && ro.IsReadOnly) || property.GetSetMethod() == null;
            DefaultValue = (DefaultValueAttribute)Attribute.GetCustomAttribute(property, typeof(DefaultValueAttribute));

            ValidationAttribute validation = (ValidationAttribute)Attribute.GetCustomAttribute(property, typeof(ValidationAttribute));
            if (validation != null)
            {
                bottom = validation.Min;
                up = validation.Max;
                Format = validation.Format;
            }
            StepAttribute step = (StepAttribute)Attribute.GetCustomAttribute(property, typeof(StepAttribute));
            if (step != null)
            {
                BigStep = step.BigStep;
                SmallStep = step.SmallStep;
            }

            TypeConverterAttribute tc = (TypeConverterAttribute)Attribute.GetCustomAttribute(property, typeof(TypeConverterAttribute));
            Type converterType = tc == null ? null : Type.GetType(tc.ConverterTypeName, false);
            TypeConverter = converterType ?? TypeDescriptor.GetConverter(property.PropertyType).GetType();

            displayName = property.Name;
            if (translation != null)
            {
                categoryKey = translation.CategoryKey;
                categoryOrder = translation.Order;
                Translate();
            }
            else
            {
                CategoryAttribute category = (CategoryAttribute)Attribute.GetCustomAttribute(property, typeof(CategoryAttribute));
                categoryText = category != null ? category.Category : CategoryAttribute.Default.Category;
            }
        }

        /// <summary>Raised on every assignment of Value, with the Setting as sender.</summary>
        public event SettingsHandler SettingsChanged;

        /// <summary>The property name.</summary>
        public string Name
        {
            get { return property.Name; }
        }

        /// <summary>The property name.</summary>
        public string PropertyName
        {
            get { return property.Name; }
        }

        /// <summary>
        /// The property's value. Setting it sets the property (a value of another numeric or
        /// integral type is converted to the property's type) and then always raises
        /// SettingsChanged, even when the value did not change.
        /// </summary>
        public object Value
        {
            get { return property.GetValue(owner, null); }
            set
            {
                owner.BeginChange();
                try
                {
                    property.SetValue(owner, Coerce(value), null);
                    SettingsHandler handler = SettingsChanged;
                    if (handler != null)
                    {
                        handler(owner, new SettingEventArgs(this));
                    }
                }
                finally
                {
                    owner.EndChange();
                }
            }
        }

        /// <summary>Whether a property grid shows the setting; from the Browsable attribute at first.</summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; owner.StateChanged(); }
        }

        /// <summary>Whether a property grid refuses edits; from the ReadOnly attribute at first.</summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; owner.StateChanged(); }
        }

        /// <summary>
        /// The enumeration values offered by the grid; null offers them all. The getter returns
        /// the very array that was set, so it can be filled after assignment.
        /// </summary>
        public object[] AllowedEnumValues
        {
            get { return allowedEnumValues; }
            set { allowedEnumValues = value; owner.StateChanged(); }
        }

        /// <summary>Highest accepted value (boxed in the property's type); the Validation maximum at first.</summary>
        public object Up
        {
            get { return up; }
            set { up = value; owner.StateChanged(); }
        }

        /// <summary>Lowest accepted value (boxed in the property's type); the Validation minimum at first.</summary>
        public object Bottom
        {
            get { return bottom; }
            set { bottom = value; owner.StateChanged(); }
        }

        /// <summary>Wheel step per notch, from the Step attribute; null without one.</summary>
        public object BigStep { get; private set; }

        /// <summary>Wheel step per notch with the modifier key down, from the Step attribute; null without one.</summary>
        public object SmallStep { get; private set; }

        /// <summary>Numeric display format from the Validation attribute; null without one.</summary>
        public string Format { get; private set; }

        /// <summary>The name the grid shows.</summary>
        public string DisplayName
        {
            get { return displayName; }
        }

        /// <summary>Replaces the shown name until the next Translate.</summary>
        public void SetDisplayName(string text)
        {
            displayName = text;
            owner.StateChanged();
        }

        /// <summary>
        /// Moves the setting to another category: text is shown now, key is what Translate
        /// looks up later, order places the category (higher first).
        /// </summary>
        public void ChangeCategory(string text, string key, int order)
        {
            categoryText = text;
            categoryKey = key;
            categoryOrder = order;
            owner.StateChanged();
        }

        /// <summary>The converter type named by the TypeConverter attribute (else the property type's default converter type).</summary>
        public Type TypeConverter { get; private set; }

        /// <summary>An instance of TypeConverter, created once and bound to this modifier.</summary>
        public TypeConverter Converter
        {
            get
            {
                if (converter == null)
                {
                    converter = TypeConverter.GetConstructor(new Type[] { typeof(Type) }) != null
                        ? (TypeConverter)Activator.CreateInstance(TypeConverter, property.PropertyType)
                        : (TypeConverter)Activator.CreateInstance(TypeConverter);
                    ISettingConverter bound = converter as ISettingConverter;
                    if (bound != null)
                    {
                        bound.Modifier = this;
                    }
                }
                return converter;
            }
        }

        internal Setting Owner
        {
            get { return owner; }
        }

        internal Type PropertyType
        {
            get { return property.PropertyType; }
        }

        internal DefaultValueAttribute DefaultValue { get; private set; }

        internal string Description
        {
            get { return description; }
        }

        internal string CategoryText
        {
            get { return categoryText; }
        }

        internal int CategoryOrder
        {
            get { return categoryOrder; }
        }

        /// <summary>Re-reads name, category and description from the Translation resource.</summary>
        internal void Translate()
        {
            if (translation == null)
            {
                return;
            }
            Assembly assembly = owner.GetType().Assembly;
            string res = translation.ResourceBaseName;
            displayName = string.IsNullOrEmpty(translation.NameKey) ? property.Name : Setting.GetText(assembly, res, translation.NameKey);
            categoryText = string.IsNullOrEmpty(categoryKey) ? CategoryAttribute.Default.Category : Setting.GetText(assembly, res, categoryKey);
            description = string.IsNullOrEmpty(translation.DescriptionKey) ? null : Setting.GetText(assembly, res, translation.DescriptionKey);
        }

        private object Coerce(object value)
        {
            Type type = property.PropertyType;
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, value);
            }
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
            {
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            return value;
        }
    }
}
