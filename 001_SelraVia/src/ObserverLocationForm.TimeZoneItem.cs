public sealed partial class ObserverLocationForm
{
	private sealed partial class TimeZoneItem
	{
		/// <summary>
		/// Hours east of Greenwich, as Observer.GetTimeZone holds them.
		/// </summary>
		public double GetOffset()
		{
			return _offset;
		}

		public string GetDescription()
		{
			return _description;
		}
	}
}
