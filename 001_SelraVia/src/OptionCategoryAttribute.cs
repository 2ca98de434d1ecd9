using System;

/// <summary>
/// Names the group an Options property belongs to (Stars, Sun, Grids ...). Without an argument the
/// property has no group.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class OptionCategoryAttribute : Attribute
{
	private readonly string category;

	public OptionCategoryAttribute()
	{
	}

	public OptionCategoryAttribute(string category)
	{
		this.category = category;
	}

	public string Category
	{
		get { return category; }
	}
}
