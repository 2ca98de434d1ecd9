namespace SelraVia.Core { 
	/// <summary>
	/// A default instance has zero coma, tail and nuclear sizes.
	/// </summary>
	public struct CometVisualParameters
	{
		// Размер видимой комы (угловые секунды)
		public double ComaSize;
		// Длина хвоста (угловые секунды)
		public double TailLength;		
        // Угловой размер ядра
        public double NuclearSize;
    }
}
