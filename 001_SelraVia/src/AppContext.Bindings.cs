using System.ComponentModel;
using System.Windows.Forms;

public static partial class AppContext
{
	/// <summary>
	/// Binds property of target (a control or a bindable tool strip item) to member of source (the
	/// options or another control). Checked, Text and Value go both ways and reach the source as they
	/// change; other properties (Visible, Enabled) only follow the source.
	/// A name hidden behind StringResources does not resolve here, so its pair is left out.
	/// </summary>
	public static void AddBinding(IBindableComponent target, string property, object source, string member)
	{
		if (TypeDescriptor.GetProperties(target).Find(property, false) == null
			|| TypeDescriptor.GetProperties(source).Find(member, false) == null)
			return;
		bool twoWay = property == "Checked" || property == "Text" || property == "Value";
		Binding binding = target.DataBindings.Add(property, source, member, true,
			twoWay ? DataSourceUpdateMode.OnPropertyChanged : DataSourceUpdateMode.Never);
		// Mono's Binding does not listen to INotifyPropertyChanged, so the source's change is read in
		// here, until the target is disposed.
		INotifyPropertyChanged notifying = source as INotifyPropertyChanged;
		if (notifying != null)
		{
			PropertyChangedEventHandler handler = (s, e) => { if (e.PropertyName == member) binding.ReadValue(); };
			notifying.PropertyChanged += handler;
			target.Disposed += (s, e) => notifying.PropertyChanged -= handler;
		}
	}
}
