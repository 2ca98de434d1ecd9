using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Microsoft.Win32;

/// <summary>
/// Stores an object's settings under a registry key (a full path such as
/// HKEY_CURRENT_USER\Software\...), one string value per public read/write property that XmlSerializer
/// would save. Simple values are written as invariant text, other types as their XML. Values that are
/// not property names, such as the licence's "rs" under the same key, are never written.
/// </summary>
public static class RegistrySettings
{
	/// <summary>
	/// Writes every stored property of o under key.
	/// </summary>
	public static void WriteObject(object o, string key)
	{
		foreach (PropertyInfo pi in StoredProperties(o))
			WriteProperty(o, key, pi);
	}

	/// <summary>
	/// Writes only the property called name; a name that is no stored property writes the whole object.
	/// </summary>
	public static void WriteObject(object o, string key, string name)
	{
		foreach (PropertyInfo pi in StoredProperties(o))
		{
			if (pi.Name == name)
			{
				WriteProperty(o, key, pi);
				return;
			}
		}
		WriteObject(o, key);
	}

	/// <summary>
	/// Sets each stored property of o that has a value under key, through its setter. A value missing
	/// or no longer readable as the property's type leaves the property as it is.
	/// </summary>
	public static void ReadIntoObject(object o, string key)
	{
		foreach (PropertyInfo pi in StoredProperties(o))
		{
			string text = Registry.GetValue(key, pi.Name, null) as string;
			if (text == null)
				continue;
			object value;
			try
			{
				value = FromText(text, pi.PropertyType);
			}
			catch (Exception)
			{
				continue;
			}
			pi.SetValue(o, value, null);
		}
	}

	private static PropertyInfo[] StoredProperties(object o)
	{
		return Array.FindAll(o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance),
			pi => pi.CanRead && pi.CanWrite && pi.GetSetMethod() != null && pi.GetIndexParameters().Length == 0
				&& !pi.IsDefined(typeof(XmlIgnoreAttribute), true));
	}

	private static void WriteProperty(object o, string key, PropertyInfo pi)
	{
		object value = pi.GetValue(o, null);
		if (value == null)
			return;
		Registry.SetValue(key, pi.Name, ToText(value, pi.PropertyType), RegistryValueKind.String);
	}

	private static string ToText(object value, Type type)
	{
		if (type == typeof(string))
			return (string)value;
		if (type.IsEnum)
			return Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
		if (type == typeof(DateTime))
			return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
		if (type.IsPrimitive || type == typeof(decimal))
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
		{
			new XmlSerializer(type).Serialize(writer, value);
			return writer.ToString();
		}
	}

	private static object FromText(string text, Type type)
	{
		if (type == typeof(string))
			return text;
		if (type.IsEnum)
			return Enum.ToObject(type, long.Parse(text, CultureInfo.InvariantCulture));
		if (type == typeof(DateTime))
			return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
		if (type.IsPrimitive || type == typeof(decimal))
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		using (StringReader reader = new StringReader(text))
			return new XmlSerializer(type).Deserialize(reader);
	}
}
