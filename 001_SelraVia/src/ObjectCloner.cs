/*
 * Makes deep copies by reflection, recursing through arrays and class fields. Value types and
 * strings come back as they are, and arrays are rebuilt element by element. Class instances are
 * created with a public parameterless constructor and filled field by field, and any other type
 * raises ArgumentException.
 */
using System;
using System.Reflection;

public sealed class ObjectCloner
{
	public ObjectCloner()
	{
	}

	public static T DeepClone<T>(T myObj)
	{
		return (T)ObjectCloner.CloneObject(myObj);
	}

	private static object CloneObject(object source)
	{
		if (source == null)
		{
			return null;
		}
		System.Type type = source.GetType();
		// A struct is returned as is, so its own fields are not visited.
		if (type.IsValueType || type == typeof(string))
		{
			return source;
		}
		if (type.IsArray)
		{
			System.Type elementType = type.GetElementType();
			System.Array array = source as System.Array;
			System.Array copy = System.Array.CreateInstance(elementType, array.Length);
			for (int i = 0; i < array.Length; i++)
			{
				copy.SetValue(ObjectCloner.CloneObject(array.GetValue(i)), i);
			}
			// The copy already has the source's type, so this returns the copy itself.
			return System.Convert.ChangeType(copy, source.GetType());
		}
		if (type.IsClass)
		{
			// Throws if the type has no public parameterless constructor.
			object obj = System.Activator.CreateInstance(source.GetType());
			// A type lists the private fields of its base classes only through those classes.
			System.Collections.Generic.List<FieldInfo> fields = new System.Collections.Generic.List<FieldInfo>();
			for (System.Type declaring = type; declaring != null; declaring = declaring.BaseType)
				fields.AddRange(declaring.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly));
			foreach (FieldInfo field in fields)
			{
				object value = field.GetValue(source);
				// Null fields are copied too, over whatever the new instance's constructor set.
				field.SetValue(obj, ObjectCloner.CloneObject(value));
			}
			return obj;
		}
		throw new System.ArgumentException("Неизвестный тип");
	}
}
