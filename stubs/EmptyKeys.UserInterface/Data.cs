// UI framework stand-in: bindings and the registry of generated property accessors.
using System;
using System.Collections.Generic;

namespace EmptyKeys.UserInterface.Data
{
	public partial interface IPropertyInfo
	{
		Type PropertyType { get; }
		bool IsResolved { get; }
		object GetValue(object obj);
		object GetValue(object obj, object[] index);
		void SetValue(object obj, object value);
		void SetValue(object obj, object value, object[] index);
	}

	/// <summary>The accessors the generated views register, per owner type and property name.</summary>
	public static partial class GeneratedPropertyInfo
	{
		private static readonly Dictionary<(Type, string), Type> m_registered = new Dictionary<(Type, string), Type>();

		public static void RegisterGeneratedProperty(Type ownerType, string propertyName, Type propertyInfoType)
		{
			m_registered[(ownerType, propertyName)] = propertyInfoType;
		}

		/// <summary>The accessor registered for the type or its nearest base type, or null.</summary>
		public static IPropertyInfo GetPropertyInfo(Type ownerType, string propertyName)
		{
			for (Type type = ownerType; type != null; type = type.BaseType)
			{
				if (m_registered.TryGetValue((type, propertyName), out Type infoType))
					return (IPropertyInfo)Activator.CreateInstance(infoType);
			}
			return null;
		}
	}

	/// <summary>A binding to a property path of the data context: generated accessors where asked for and registered, else reflection.</summary>
	public partial class Binding
	{
		public Binding() { }

		public Binding(string path)
		{
			Path = path;
		}

		public string Path { get; set; }
		public bool UseGeneratedBindings { get; set; }
		public object Source { get; set; }
		public object FallbackValue { get; set; }

		public bool TryGetValue(object dataContext, out object value)
		{
			value = null;
			object owner = ResolveOwner(dataContext, out string last);
			if (owner == null)
				return false;
			if (last == null)
				value = owner;
			else
			{
				IPropertyInfo info = Accessor(owner.GetType(), last);
				if (info == null)
					return false;
				value = info.GetValue(owner);
			}
			return true;
		}

		public bool TrySetValue(object dataContext, object value)
		{
			object owner = ResolveOwner(dataContext, out string last);
			IPropertyInfo info = owner == null || last == null ? null : Accessor(owner.GetType(), last);
			if (info == null)
				return false;
			info.SetValue(owner, value);
			return true;
		}

		private object ResolveOwner(object dataContext, out string last)
		{
			object owner = Source ?? dataContext;
			string[] parts = string.IsNullOrEmpty(Path) ? new string[0] : Path.Split('.');
			last = parts.Length == 0 ? null : parts[parts.Length - 1];
			for (int i = 0; i < parts.Length - 1 && owner != null; i++)
				owner = Accessor(owner.GetType(), parts[i])?.GetValue(owner);
			return owner;
		}

		private IPropertyInfo Accessor(Type type, string name)
		{
			IPropertyInfo info = UseGeneratedBindings ? GeneratedPropertyInfo.GetPropertyInfo(type, name) : null;
			if (info == null && type.GetProperty(name) is System.Reflection.PropertyInfo property)
				info = new ReflectionPropertyInfo(property);
			return info;
		}

		private class ReflectionPropertyInfo : IPropertyInfo
		{
			private readonly System.Reflection.PropertyInfo m_property;

			public ReflectionPropertyInfo(System.Reflection.PropertyInfo property)
			{
				m_property = property;
			}

			public Type PropertyType { get { return m_property.PropertyType; } }
			public bool IsResolved { get { return true; } }
			public object GetValue(object obj) { return m_property.GetValue(obj); }
			public object GetValue(object obj, object[] index) { return null; }
			public void SetValue(object obj, object value) { if (m_property.CanWrite) m_property.SetValue(obj, value); }
			public void SetValue(object obj, object value, object[] index) { }
		}
	}
}
