namespace SelraVia.Core.Coordinates
{
	/// <summary>
	/// Структура, описывающая гелиоцентрические координаты
	/// </summary>
	public struct CrdsHeliocentrical
	{
		// Гелиоцентрические сферические долгота и широта (в градусах)
		public double HeliocentricLongitude;
		/// <summary>
		/// Latitude uses degrees too, as the comment above the longitude states.
		/// </summary>
		public double HeliocentricLatitude;
		// Гелиоцентрическое расстояние (в радиусах Земной орбиты)
		public double Radius;
	}
}
