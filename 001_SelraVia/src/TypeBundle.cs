/*
 * Pairs a display name with a list of types; ToString returns the name so lists show it.
 */
using System;

public sealed class TypeBundle
{
	private string displayText;

	private System.Collections.Generic.List<System.Type> userControlTypes;

	public TypeBundle(string displayText, params System.Type[] userControlTypes)
	{
		this.displayText = displayText;
		this.userControlTypes = new System.Collections.Generic.List<System.Type>();
		this.userControlTypes.AddRange(userControlTypes);
	}

	public string GetName()
	{
		return this.displayText;
	}

	public System.Type[] GetTypes()
	{
		// A new array each call, so callers cannot change the stored list.
		return this.userControlTypes.ToArray();
	}

	public override string ToString()
	{
		return this.displayText;
	}
}
