// Stand-in for the host framework's settings library (RaltaLia.Settings), written from the module's calls.
using System;

namespace RaltaLia.Settings
{
    /// <summary>
    /// Names the resource that translates a setting (display name, category, description) or an
    /// enumeration member (its shown text).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class TranslationAttribute : Attribute
    {
        /// <summary>
        /// For a setting property: resource base name, category order (higher comes first) and
        /// the keys of the category, the display name and the description ("" for none).
        /// </summary>
        public TranslationAttribute(string resourceBaseName, int order, string categoryKey, string nameKey, string descriptionKey)
        {
            ResourceBaseName = resourceBaseName;
            Order = order;
            CategoryKey = categoryKey;
            NameKey = nameKey;
            DescriptionKey = descriptionKey;
        }

        /// <summary>
        /// For an enumeration member: resource base name and the key of its shown text.
        /// </summary>
        public TranslationAttribute(string resourceBaseName, string key)
        {
            ResourceBaseName = resourceBaseName;
            NameKey = key;
        }

        /// <summary>Base name of the resource, e.g. "RaltaLia.Instruments.CydeRex.Resources.Translation.Strings".</summary>
        public string ResourceBaseName { get; private set; }

        /// <summary>Category order; a higher number places the category first.</summary>
        public int Order { get; private set; }

        /// <summary>Resource key of the category text.</summary>
        public string CategoryKey { get; private set; }

        /// <summary>Resource key of the display name (or of an enumeration member's text).</summary>
        public string NameKey { get; private set; }

        /// <summary>Resource key of the description; empty for none.</summary>
        public string DescriptionKey { get; private set; }
    }

    /// <summary>
    /// Limits and display format of a numeric setting. The limits become the modifier's initial
    /// Bottom and Up.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ValidationAttribute : Attribute
    {
        /// <summary>
        /// The last argument is kept as given; the module always passes false and nothing here
        /// reads it.
        /// </summary>
        public ValidationAttribute(Type type, object min, object max, string format, bool flag)
        {
            Type = type;
            Min = min;
            Max = max;
            Format = format;
            Flag = flag;
        }

        /// <summary>Value type of the limits.</summary>
        public Type Type { get; private set; }

        /// <summary>Lowest accepted value.</summary>
        public object Min { get; private set; }

        /// <summary>Highest accepted value.</summary>
        public object Max { get; private set; }

        /// <summary>Numeric format string used to show the value, e.g. "0.0".</summary>
        public string Format { get; private set; }

        /// <summary>Last constructor argument, as given.</summary>
        public bool Flag { get; private set; }
    }

    /// <summary>
    /// Mouse-wheel steps of a numeric setting: the big step per notch, and the small step when
    /// the modifier key is held.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class StepAttribute : Attribute
    {
        /// <summary>Both steps are in the property's own type (int or float).</summary>
        public StepAttribute(object bigStep, object smallStep)
        {
            BigStep = bigStep;
            SmallStep = smallStep;
        }

        /// <summary>Step per wheel notch.</summary>
        public object BigStep { get; private set; }

        /// <summary>Step per wheel notch with the modifier key down.</summary>
        public object SmallStep { get; private set; }
    }
}
