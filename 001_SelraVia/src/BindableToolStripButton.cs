/*
 * Lets a tool strip button act as a data-binding target, so its properties can be bound like a
 * control's. Both binding objects are created on first read.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

#region BindableToolStripButton

[ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip |
								   ToolStripItemDesignerAvailability.StatusStrip)]
public sealed class BindableToolStripButton : ToolStripButton, IComponent, IDisposable, IBindableComponent
{
	private ControlBindingsCollection dataBindings;
	private BindingContext bindingContext;

	public BindableToolStripButton() : base()
	{
	}

	#region Data Binding Methods

	/// <summary>
	/// The collection is created with this button as its owner.
	/// </summary>
	public ControlBindingsCollection DataBindings
	{
		get
		{
			if (dataBindings == null)
			{
				dataBindings = new ControlBindingsCollection(this);
			}
			return dataBindings;
		}
	}

	/// <summary>
	/// Setting null is allowed; the next read then creates a new, empty BindingContext.
	/// </summary>
	public BindingContext BindingContext
	{
		get
		{
			if (bindingContext == null)
			{
				bindingContext = new BindingContext();
			}
			return this.bindingContext;
		}
		set
		{
			this.bindingContext = value;
		}
	}

	#endregion
}

#endregion
