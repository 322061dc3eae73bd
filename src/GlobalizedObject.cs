/*
 * Gives PropertyGrid this object's own properties, each wrapped in a descriptor that changes only
 * the labels. The display name, category and description come from the Properties_RU resources
 * when ClassLoc.Lang is "ru", and from the property's own metadata otherwise. GetProperties builds
 * each key from the runtime class name and the property name. The wrapper forwards every value
 * operation to the original descriptor. The other ICustomTypeDescriptor members return the
 * standard TypeDescriptor results.
 */
using System;
using System.ComponentModel;

namespace Comp
{
	// Объект, свойства которого PropertyGrid показывает с русскими именами, категориями и
	// описаниями из Properties-RU (ключи Class_Property, Class_Property_Cat, Class_Property_Des)
	public class GlobalizedObject : ICustomTypeDescriptor
	{
		// Свойство с локализованным заголовком
		private class GlobalizedPropertyDescriptor : PropertyDescriptor
		{
			private readonly PropertyDescriptor _Base;
			private readonly string _Key;

			public GlobalizedPropertyDescriptor(PropertyDescriptor basePD, string key) : base(basePD)
			{
				// base(basePD) copies the name and attributes. _Base is kept for forwarding values
				// and as the fallback for labels.
				_Base = basePD;
				_Key = key;
			}

			private string Res(string key, string def)
			{
				// A missing or empty resource, or any language other than "ru", falls back to def,
				// so an untranslated property keeps its ordinary label.
				string s = ClassLoc.Lang == "ru" ? Properties_RU.ResourceManager.GetString(key) : null;
				return string.IsNullOrEmpty(s) ? def : s;
			}

			public override string DisplayName { get { return Res(_Key + "_Des", _Base.DisplayName); } }
			public override string Category { get { return Res(_Key + "_Cat", _Base.Category); } }
			public override string Description { get { return Res(_Key, _Base.Description); } }
			public override Type ComponentType { get { return _Base.ComponentType; } }
			public override bool IsReadOnly { get { return _Base.IsReadOnly; } }
			public override Type PropertyType { get { return _Base.PropertyType; } }
			public override TypeConverter Converter { get { return _Base.Converter; } }
			public override bool CanResetValue(object component) { return _Base.CanResetValue(component); }
			public override object GetValue(object component) { return _Base.GetValue(component); }
			public override void ResetValue(object component) { _Base.ResetValue(component); }
			public override void SetValue(object component, object value) { _Base.SetValue(component, value); }
			public override bool ShouldSerializeValue(object component) { return _Base.ShouldSerializeValue(component); }
		}

		/// <summary>
		/// Passing true as noCustomTypeDesc makes TypeDescriptor read the class's own metadata
		/// instead of calling back into this ICustomTypeDescriptor, which would recurse.
		/// </summary>
		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		/// <summary>
		/// Returning this makes PropertyGrid get and set values on this object itself.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
		public PropertyDescriptorCollection GetProperties() { return GetProperties(null); }

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			PropertyDescriptorCollection baseProps = TypeDescriptor.GetProperties(this, attributes, true);
			PropertyDescriptorCollection props = new PropertyDescriptorCollection(null);
			foreach (PropertyDescriptor pd in baseProps)
			{
				// GetType() gives the runtime subclass. For example, a property Path on a subclass
				// named Settings gets the key Settings_Path, so each subclass needs its own
				// resource entries.
				props.Add(new GlobalizedPropertyDescriptor(pd, GetType().Name + "_" + pd.Name));
			}
			return props;
		}
	}
}
