// Stand-in for the host framework's settings library (RaltaLia.Settings), written from the module's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace RaltaLia.Settings
{
    /// <summary>Running state of a function.</summary>
    public enum StartStopStatus
    {
        Stop = 0,
        Start = 1
    }

    /// <summary>Handler of a modifier's SettingsChanged event; the sender is the Setting.</summary>
    public delegate void SettingsHandler(object sender, SettingEventArgs args);

    /// <summary>Names the modifier whose value was assigned.</summary>
    public class SettingEventArgs : EventArgs
    {
        /// <summary>Creates the arguments for the given modifier.</summary>
        public SettingEventArgs(SettingModifier setting)
        {
            Setting = setting;
        }

        /// <summary>The modifier whose value was assigned.</summary>
        public SettingModifier Setting { get; private set; }
    }

    /// <summary>
    /// Base of a settings set. Each public readable property of the subclass gets one
    /// SettingModifier, built from its attributes. A property grid sees the set through
    /// ICustomTypeDescriptor: one property per visible modifier, with the modifier's name,
    /// category, read-only state and converter.
    /// </summary>
    public class Setting : ICustomTypeDescriptor
    {
        private static readonly Dictionary<string, ResourceManager> managers = new Dictionary<string, ResourceManager>();

        private readonly List<SettingModifier> modifiers = new List<SettingModifier>();
        private readonly Dictionary<string, SettingModifier> byName = new Dictionary<string, SettingModifier>();
        private int changeDepth;

        /// <summary>Builds the modifiers from the subclass's properties.</summary>
        public Setting()
        {
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.DeclaringType == typeof(Setting) || !property.CanRead || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                SettingModifier modifier = new SettingModifier(this, property);
                modifiers.Add(modifier);
                byName[property.Name] = modifier;
            }
        }

        /// <summary>
        /// Raised after Translate, after each outermost value assignment (once its handlers have
        /// run) and after a modifier's visibility, read-only state, allowed values, limits, name
        /// or category changed outside an assignment, so a grid can refresh.
        /// </summary>
        public event EventHandler RefreshNotification;

        /// <summary>The modifier of the named property. Throws ArgumentException for an unknown name.</summary>
        public SettingModifier this[string propertyName]
        {
            get
            {
                SettingModifier modifier;
                if (propertyName == null || !byName.TryGetValue(propertyName, out modifier))
                {
                    throw new ArgumentException(GetType().Name + " has no setting named '" + propertyName + "'.", "propertyName");
                }
                return modifier;
            }
        }

        /// <summary>Sends one setting to the device; subclasses override it.</summary>
        public virtual void WriteSetting(string name)
        {
        }

        /// <summary>Sends all settings to the device; subclasses override it.</summary>
        public virtual void WriteAllSettings()
        {
        }

        /// <summary>
        /// Re-reads every modifier's display name, category and description from the resource
        /// named in its Translation attribute, then raises RefreshNotification. Names set with
        /// SetDisplayName are replaced by the translated ones.
        /// </summary>
        public void Translate()
        {
            foreach (SettingModifier modifier in modifiers)
            {
                modifier.Translate();
            }
            OnRefreshNotification();
        }

        /// <summary>
        /// The string of key in the resource baseName of assembly, for the current UI culture;
        /// the key itself when the resource or the string is missing.
        /// </summary>
        public static string GetText(Assembly assembly, string resourceBaseName, string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return key;
            }
            try
            {
                ResourceManager manager;
                string id = assembly.FullName + "|" + resourceBaseName;
                lock (managers)
                {
                    if (!managers.TryGetValue(id, out manager))
                    {
                        manager = new ResourceManager(resourceBaseName, assembly);
                        managers[id] = manager;
                    }
                }
                return manager.GetString(key) ?? key;
            }
            catch (MissingManifestResourceException)
            {
                return key;
            }
        }

        /// <summary>Raises RefreshNotification.</summary>
        protected virtual void OnRefreshNotification()
        {
            EventHandler handler = RefreshNotification;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Marks the start of a value assignment.</summary>
        internal void BeginChange()
        {
            changeDepth++;
        }

        /// <summary>Ends a value assignment; the outermost one raises RefreshNotification.</summary>
        internal void EndChange()
        {
            if (--changeDepth <= 0)
            {
                changeDepth = 0;
                OnRefreshNotification();
            }
        }

        /// <summary>A modifier's shown state changed: refresh now unless an assignment is running.</summary>
        internal void StateChanged()
        {
            if (changeDepth == 0)
            {
                OnRefreshNotification();
            }
        }

        #region ICustomTypeDescriptor

        /// <summary>One descriptor per visible modifier, in declaration order.</summary>
        public PropertyDescriptorCollection GetProperties()
        {
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            foreach (SettingModifier modifier in modifiers)
            {
                if (modifier.Visible)
                {
                    list.Add(new SettingPropertyDescriptor(modifier));
                }
            }
            return new PropertyDescriptorCollection(list.ToArray(), true);
        }

        /// <summary>Same as GetProperties(): every visible modifier is browsable, so the filter is not applied.</summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return GetProperties();
        }

        /// <summary>The Setting owns all its descriptors.</summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        /// <summary>No default property.</summary>
        public PropertyDescriptor GetDefaultProperty()
        {
            return null;
        }

        /// <summary>The class's own attributes.</summary>
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        /// <summary>The class name.</summary>
        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        /// <summary>The component name, if any.</summary>
        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        /// <summary>The class's converter.</summary>
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        /// <summary>The class's default event.</summary>
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        /// <summary>The class's editor.</summary>
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        /// <summary>The class's events.</summary>
        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>The class's events matching the filter.</summary>
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        #endregion
    }

    /// <summary>
    /// What a property grid shows for one modifier. Grids sort categories by text, so the
    /// category is prefixed with one invisible character per order step to put higher orders
    /// first: a tab on .NET (not drawn there), a zero-width space on Mono (whose grid draws tabs
    /// as indents but sorts and hides the zero-width space the same way).
    /// </summary>
    internal class SettingPropertyDescriptor : PropertyDescriptor
    {
        private static readonly char orderPrefix = Type.GetType("Mono.Runtime") != null ? '\u200B' : '\t';

        private readonly SettingModifier modifier;

        public SettingPropertyDescriptor(SettingModifier modifier)
            : base(modifier.PropertyName, BuildAttributes(modifier))
        {
            this.modifier = modifier;
        }

        private static Attribute[] BuildAttributes(SettingModifier modifier)
        {
            List<Attribute> list = new List<Attribute>();
            list.Add(new CategoryAttribute(CategoryOf(modifier)));
            list.Add(new DisplayNameAttribute(modifier.DisplayName));
            list.Add(new DescriptionAttribute(modifier.Description ?? ""));
            list.Add(modifier.ReadOnly ? ReadOnlyAttribute.Yes : ReadOnlyAttribute.No);
            list.Add(new TypeConverterAttribute(modifier.TypeConverter));
            list.Add(RefreshPropertiesAttribute.All);
            if (modifier.DefaultValue != null)
            {
                list.Add(modifier.DefaultValue);
            }
            return list.ToArray();
        }

        private static string CategoryOf(SettingModifier modifier)
        {
            return new string(orderPrefix, Math.Max(0, modifier.CategoryOrder)) + modifier.CategoryText;
        }

        public override string Category
        {
            get { return CategoryOf(modifier); }
        }

        public override string DisplayName
        {
            get { return modifier.DisplayName; }
        }

        public override string Description
        {
            get { return modifier.Description ?? ""; }
        }

        public override bool IsReadOnly
        {
            get { return modifier.ReadOnly; }
        }

        public override TypeConverter Converter
        {
            get { return modifier.Converter; }
        }

        public override Type ComponentType
        {
            get { return modifier.Owner.GetType(); }
        }

        public override Type PropertyType
        {
            get { return modifier.PropertyType; }
        }

        public override object GetValue(object component)
        {
            return modifier.Value;
        }

        public override void SetValue(object component, object value)
        {
            modifier.Value = value;
            OnValueChanged(component, EventArgs.Empty);
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return modifier.DefaultValue == null || !Equals(modifier.DefaultValue.Value, modifier.Value);
        }
    }
}
