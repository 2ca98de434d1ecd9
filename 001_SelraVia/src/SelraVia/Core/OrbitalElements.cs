namespace SelraVia.Core {
    public struct OrbitalElements {

        public double MeanLongitude; // Средняя долгота
        public double SemiMajorAxis; // Большая полуось  
        public double Eccentricity; // Эксцентриситет 
        public double Inclination; // Наклон орбиты
        public double PerihelionDistance; // Расстояние до перигелия
        public double NodeLongitude; // Угол восходящего узла
        public double PerihelionLongitude; // Долгота перигелия
        public double PerihelionArgument; // Аргумент перигелия
        public double MeanAnomaly; // Средняя аномалия
        public double EccentricAnomaly; // Эксцентрическая аномалия
        public double TrueAnomaly; // Истинная аномалия
        public double RadiusVector; // Радиус-вектор
        public double MeanAnomalyEpoch;//Эпоха, для которой взята средняя аномалия
    }

}
