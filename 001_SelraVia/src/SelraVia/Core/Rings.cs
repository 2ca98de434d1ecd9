namespace SelraVia.Core { 
    /// <summary>
    /// Assignment copies all five fields, so editing a copy leaves the original ring unchanged.
    /// </summary>
    public struct Rings
    {
        // Большая полуось кольца
        public double SemiMajorAxis;
        // Малая полуось кольца
        public double SemiMinorAxis;
        // Широта центра Земли относительно плоскости колец
        public double OpeningAngle;
        public double DeltaU;
        // Позиционный угол северного полюса колец
        public double PositionAngle;
    }
}
