namespace SelraVia.Core.Coordinates
{
	/// <summary>
	/// Структура, описывающая прямоугольные координаты
	/// </summary>
	public struct CrdsRectangular
	{
		/// <summary>
		/// All three are doubles, and a default instance is the origin (0, 0, 0).
		/// </summary>
		public double X, Y, Z;
	}

}
