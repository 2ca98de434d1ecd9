/*
 * Holds one set of sky-chart drawing colours, each exposed as a public Color property, plus two
 * static Arial 8-point label fonts shared by every instance. The constructor starts from the
 * field-initializer defaults and then overwrites the colours that the chosen preset lists, so any
 * colour a preset leaves out keeps its default. SaveSchema and LoadSchema find the Color
 * properties by reflection and move them to and from a text file with one "Name = R, G, B" line
 * each. A Color property added here is therefore saved and loaded with no further code. Both
 * methods catch every exception and report success only as a bool.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Linq;
using System.Drawing;

namespace SelraVia
{
	/// <summary>
	/// Цветовая схема сеанса.
    /// Содержит в себе версия метода перечисления всех открытых свойств класса.
    /// Класс не поддерживает сериализации в Binary формат.
    /// </summary>

    public class ViewSchema: object
	{
        /// <summary>
        /// Field initializers run before this body, so each case only overrides the colours it
        /// assigns. A SchemaKind value outside the three cases reaches default and keeps every
        /// initializer value.
        /// </summary>
        public ViewSchema(SchemaKind schemaType)
        {
            switch (schemaType)
            {
                // White leaves ColorMoon, ColorFieldCircle, both deep-sky fill colours, and the
                // asteroid, comet, satellite, measure-tool and telescope-aim colours at their
                // defaults; for example, ColorComet stays 255,255,255.
                case SchemaKind.White:
                    //Стандартный белый фон
                    ColorSky = Color.FromArgb(116, 184, 254);
                    ColorStar = Color.FromArgb(255, 255, 255);
                    ColorGround = Color.FromArgb(116, 185, 139);
                    ColorHorizon = Color.FromArgb(121, 173, 103);
                    ColorSun = Color.FromArgb(255, 255, 200);
                    ColorConstellationBorder = Color.FromArgb(146, 200, 255);
                    ColorConstellationLabel = Color.FromArgb(74,142,213);
                    ColorConstellationLine = Color.FromArgb(74, 142, 213);
                    ColorGridHorizontal = Color.FromArgb(0, 128, 255);
                    ColorGridEquatorial = Color.FromArgb(121,173,103);
                    ColorEcliptic = Color.FromArgb(255, 255, 128);
                    ColorGalacticEquator = Color.FromArgb(20, 84,148);
                    ColorStarLabel = Color.FromArgb(255,255,255);
                    // Same RGB as ColorSky above (116,184,254), so in White the Milky Way colour
                    // and the sky colour are identical.
                    ColorMilkyWay = Color.FromArgb(116,184,254);
                    ColorSolarSystemLabel = Color.FromArgb(255,255,255);
                    ColorMeteor = Color.FromArgb(71,113,165);
                    ColorDirectionLabel = Color.FromArgb(186,254,255);
                    ColorDeepSkyLabel = Color.FromArgb(255,255,255);
                    ColorTrack = Color.FromArgb(74,142,213);
                    break;
                // Press leaves only ColorStarLabel (default 64,64,64) and the two deep-sky fill
                // colours at their defaults.
                case SchemaKind.Press:
                    //Черно-бело-серый фон (для печати и глаз астронома)
                    ColorSky = Color.FromArgb(255,255,255);
                    ColorStar = Color.FromArgb(0,0,0);
                    ColorGround = Color.FromArgb(250,250,250);
                    ColorHorizon = Color.FromArgb(250,250,250);
                    ColorSun = Color.FromArgb(255,255,255);
                    // ColorSun, ColorMoon and ColorSky are all 255,255,255 in Press.
                    ColorMoon = Color.FromArgb(255,255,255); 
                    ColorConstellationBorder = Color.FromArgb(150,150,150);
                    ColorConstellationLabel = Color.FromArgb(150,150,150);
                    ColorConstellationLine = Color.FromArgb(150,150,150);
                    ColorGridHorizontal = Color.FromArgb(150,150,150);
                    ColorGridEquatorial = Color.FromArgb(150,150,150);
                    ColorEcliptic = Color.FromArgb(150,150,150);
                    ColorGalacticEquator = Color.FromArgb(150,150,150);
                    ColorMilkyWay = Color.FromArgb(250,250,250);
                    ColorSolarSystemLabel = Color.FromArgb(0,0,0); 
                    ColorMeteor = Color.FromArgb(0,0,0); 
                    ColorDirectionLabel = Color.FromArgb(0,0,0);
                    ColorDeepSkyLabel = Color.FromArgb(0,0,0); 
                    ColorAsteroid = Color.FromArgb(0,0,0); 
                    ColorAsteroidLabel = Color.FromArgb(0,0,0);
                    ColorComet = Color.FromArgb(0, 0, 0);
                    // The four-argument FromArgb takes alpha first, so this coma is grey
                    // 100,100,100 at alpha 100, not opaque.
                    ColorCometComa = Color.FromArgb(100,100,100,100);
                    ColorCometLabel = Color.FromArgb(0,0,0);
                    ColorSatellite = Color.FromArgb(0, 0, 0);
                    ColorSatelliteLabelEclipsed = Color.FromArgb(100,100,100);
                    ColorSatelliteLabelIlluminated = Color.FromArgb(0,0,0);
                    ColorFieldCircle = Color.FromArgb(0,0,0);
                    ColorTrack = Color.FromArgb(0,0,0);
                    ColorMeasureTool = Color.FromArgb(0,0,0);
                    ColorTelescopeAim = Color.FromArgb(50, 50, 50);
                    break;
                // Dark leaves only ColorFieldCircle at its default, 155,0,0.
                case SchemaKind.Dark:
                    //Черно-красный фон
                    ColorSky = Color.Black;
                    ColorStar = Color.DarkRed; 
                    ColorGround = Color.FromArgb(20, 0, 0);
                    ColorHorizon = Color.FromArgb(20, 0, 0);
                    ColorSun = Color.DarkRed; 
                    ColorMoon = Color.DarkRed;
                    ColorConstellationBorder = Color.FromArgb(50, 0, 0);
                    ColorConstellationLabel = Color.FromArgb(80, 0, 0);
                    ColorConstellationLine = Color.DarkRed; 
                    ColorGridHorizontal = Color.FromArgb(80, 0, 0);
                    ColorGridEquatorial = Color.FromArgb(80, 0, 0);
                    ColorEcliptic = Color.FromArgb(80, 0, 0);
                    ColorGalacticEquator = Color.FromArgb(80, 0, 0);
                    ColorMilkyWay = Color.FromArgb(10, 0, 0); 
                    ColorSolarSystemLabel = Color.FromArgb(80, 0, 0); 
                    ColorMeteor = Color.FromArgb(80, 0, 0); 
                    ColorDirectionLabel = Color.DarkRed;
                    // Dark keeps the deep-sky dark colour (50,0,0) below the light one (80,0,0),
                    // the same order as the defaults of 50 and 100 per channel.
                    ColorDeepSkyDark = Color.FromArgb(50, 0, 0); 
                    ColorDeepSkyLight = Color.FromArgb(80, 0, 0); 
                    ColorDeepSkyLabel = Color.FromArgb(80, 0, 0);
                    ColorStarLabel = Color.FromArgb(80, 0, 0);
                    ColorAsteroid = Color.FromArgb(80, 0, 0); 
                    ColorAsteroidLabel = Color.FromArgb(80, 0, 0);
                    ColorComet = Color.DarkRed;
                    // Alpha 100 over red 200, so this coma is a partly transparent red.
                    ColorCometComa = Color.FromArgb(100, 200, 0, 0);
                    ColorCometLabel = Color.FromArgb(80, 0, 0);
                    ColorSatellite = Color.DarkRed; 
                    ColorSatelliteLabelEclipsed = Color.FromArgb(50, 0, 0); 
                    ColorSatelliteLabelIlluminated = Color.FromArgb(80, 0, 0);
                    ColorTrack = Color.FromArgb(200, 0, 0);
                    ColorMeasureTool = Color.FromArgb(200, 0, 0); 
                    ColorTelescopeAim = Color.FromArgb(200, 0, 0); 
                    break;

                default:
                    break;
            }
        }

        // Цветовая схема
        public Color ColorGridEquatorial { get { return m_colGridEquatorial; } set { m_colGridEquatorial = value; } }
		/// <summary>
		/// Each property is a plain get/set over its m_col field. SaveSchema and LoadSchema reach
		/// colours only through these public properties, so a colour kept in a field without a
		/// matching property is neither written nor read.
		/// </summary>
		public Color ColorGridHorizontal { get { return m_colGridHorizontal; } set { m_colGridHorizontal = value; } }
		public Color ColorEcliptic { get { return m_colEcliptic; } set { m_colEcliptic = value; } }
		public Color ColorMilkyWay { get { return m_colMilkyWay; } set { m_colMilkyWay = value; } }
		public Color ColorGalacticEquator { get { return m_colGalacticEquator; } set { m_colGalacticEquator = value; } }
		public Color ColorConstellationLine { get { return m_colConstellationLine; } set { m_colConstellationLine = value; } }
		public Color ColorConstellationLabel { get { return m_colConstellationLabel; } set { m_colConstellationLabel = value; } }
		public Color ColorConstellationBorder { get { return m_colConstellationBorder; } set { m_colConstellationBorder = value; } }
		public Color ColorGround { get { return m_colGround; } set { m_colGround = value; } }
		public Color ColorHorizon { get { return m_colHorizon; } set { m_colHorizon = value; } }
		public Color ColorFieldCircle { get { return m_colFieldCircle; } set { m_colFieldCircle = value; } }
		public Color ColorSky { get { return m_colSky; } set { m_colSky = value; } }
		public Color ColorStar { get { return m_colStar; } set { m_colStar = value; } }
		public Color ColorStarLabel { get { return m_colStarLabel; } set { m_colStarLabel = value; } }
        public Color ColorSun { get { return m_colSun; } set { m_colSun = value; } }
        public Color ColorMoon { get { return m_colMoon; } set { m_colMoon = value; } }
        public Color ColorDeepSkyLight { get { return m_colDeepSkyLight; } set { m_colDeepSkyLight = value; } }
		public Color ColorDeepSkyDark { get { return m_colDeepSkyDark; } set { m_colDeepSkyDark = value; } }
		public Color ColorDeepSkyLabel { get { return m_colDeepSkyLabel; } set { m_colDeepSkyLabel = value; } }
		public Color ColorSolarSystemLabel { get { return m_colSolarSystemLabel; } set { m_colSolarSystemLabel = value; } }
		public Color ColorMeteor { get { return m_colMeteor; } set { m_colMeteor = value; } }
        public Color ColorAsteroid { get { return m_colAsteroid; } set { m_colAsteroid = value; } }
        public Color ColorAsteroidLabel { get { return m_colAsteroidLabel; } set { m_colAsteroidLabel = value; } }
        public Color ColorComet { get { return m_colComet; } set { m_colComet = value; } }
        /// <summary>
        /// SaveSchema does not write alpha, so after a save and reload this colour comes back with
        /// alpha 255 instead of 100.
        /// </summary>
        public Color ColorCometComa { get { return m_colCometComa; } set { m_colCometComa = value; } }
        public Color ColorCometLabel { get { return m_colCometLabel; } set { m_colCometLabel = value; } }
        public Color ColorDirectionLabel { get { return m_colDirectionLabel; } set { m_colDirectionLabel = value; } }
		public Color ColorSatellite { get { return m_colSatellite; } set { m_colSatellite = value; } }
		public Color ColorSatelliteLabelIlluminated { get { return m_colSatelliteLabelIlluminated; } set { m_colSatelliteLabelIlluminated = value; } }
		public Color ColorSatelliteLabelEclipsed { get { return m_colSatelliteLabelEclipsed; } set { m_colSatelliteLabelEclipsed = value; } }
        public Color ColorTrack { get { return m_colTrack; } set { m_colTrack = value; } }
        public Color ColorMeasureTool { get { return m_colMeasureTool; } set { m_colMeasureTool = value; } }
        /// <summary>
        /// Every public property of the class has type Color, so SaveSchema writes one line per
        /// property. The static fonts below are fields, not properties, so they are never saved.
        /// </summary>
        public Color ColorTelescopeAim { get { return m_colTelescopeAim; } set { m_colTelescopeAim = value; } }

        // Цвета сетки
        Color m_colGridEquatorial = Color.FromArgb(0, 64, 0);
		/// <summary>
		/// These initializers supply every colour a preset does not assign, and every colour for a
		/// SchemaKind outside the three cases.
		/// </summary>
		Color m_colGridHorizontal = Color.FromArgb(0, 64, 64);
		Color m_colEcliptic = Color.FromArgb(128, 128, 0);
        // Фон неба
        Color m_colMilkyWay = Color.FromArgb(14, 14, 16);
		Color m_colGalacticEquator = Color.FromArgb(64, 0, 64);
		Color m_colConstellationLine = Color.FromArgb(64, 64, 64);
		Color m_colConstellationLabel = Color.FromArgb(64, 32, 32);
		Color m_colConstellationBorder = Color.FromArgb(64, 32, 32);
		Color m_colGround = Color.FromArgb(4, 10, 10);
		Color m_colHorizon = Color.FromArgb(4, 17, 10);
		/// <summary>
		/// Only the Press preset replaces this default field-circle colour.
		/// </summary>
		Color m_colFieldCircle = Color.FromArgb(155, 0, 0);
		Color m_colSky = Color.FromArgb(0, 0, 0);
		Color m_colStar = Color.FromArgb(255, 255, 255);
		Color m_colStarLabel = Color.FromArgb(64, 64, 64);
        Color m_colSun = Color.FromArgb(250, 210, 10);
        Color m_colMoon = Color.FromArgb(255, 255, 255);
        Color m_colDeepSkyLight = Color.FromArgb(100, 100, 100);
		Color m_colDeepSkyDark = Color.FromArgb(50, 50, 50);
		Color m_colDeepSkyLabel = Color.FromArgb(0, 64, 128);
		Color m_colSolarSystemLabel = Color.FromArgb(128, 128, 128);
		Color m_colMeteor = Color.FromArgb(0, 80, 0);
        Color m_colAsteroid = Color.White;
        Color m_colAsteroidLabel = Color.FromArgb(128, 128, 128);
        Color m_colComet = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Alpha 100 over RGB 175,224,255; it is the only default with alpha below 255.
        /// </summary>
        Color m_colCometComa = Color.FromArgb(100, 175, 224, 255);
        Color m_colCometLabel = Color.FromArgb(30, 38, 44);
        Color m_colDirectionLabel = Color.FromArgb(78, 184, 194);
        Color m_colSatellite = Color.FromArgb(255, 255, 255);
        Color m_colSatelliteLabelIlluminated = Color.FromArgb(255, 128, 0);
        Color m_colSatelliteLabelEclipsed = Color.FromArgb(128, 64, 0);
        Color m_colTrack = Color.FromArgb(128, 128, 128);
        Color m_colMeasureTool = Color.FromArgb(255, 255, 255);
        Color m_colTelescopeAim = Color.FromArgb(200, 200, 0);

        // Размер шрифта для подписей астероидов
        public static Font FontAsteroidLabel = new Font("Arial", 8.0f);
        
        // Размер шрифта для подписей комет
        public static Font FontCometLabel = new Font("Arial", 8.0f);

		// Сохранение схемы
        public bool SaveSchema(string filename)
        {
            // StreamWriter creates the file or overwrites an existing one. Each public Color
            // property becomes a line such as "ColorSky = 0, 0, 0": the property name, then
            // decimal R, G and B. The alpha byte is never written, and properties of other types
            // are skipped.
            try
            {
                // Окрываем файл
                StreamWriter sw = new StreamWriter(filename);
                // Получаем тип этого класса
                Type schemaType = typeof(ViewSchema);
                // Все представленные в этом классе свойства
                PropertyInfo[] props = schemaType.GetProperties();
                // Перебираем все свойств в этом классе
                foreach (PropertyInfo prop in props)
                {
                    // Берем имя свойства 
                    string propName = prop.Name;
                    // Если тип значения данного проперти - System.Drawing.Color
                    if (prop.PropertyType == typeof(Color))
                    {
                        // То получаем его значение у текущего объекта
                        Color propColor = (Color)prop.GetValue(this, null);
                        // И сохраняем его в файле
                        sw.WriteLine(string.Format("{0} = {1}, {2}, {3}", propName, propColor.R, propColor.G, propColor.B));
                    }
                    // Иначе оставляем его без изменений
                }
                // Записываем файл
                sw.Flush();
                // Закрываем поток
                sw.Close();

                // Reached only after Flush and Close both return without throwing.
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as a missing folder or denied access, ends here. The caller
                // gets false with no detail about the cause.
                return false;
            }
        }

		// Загрузка схемы
		public bool LoadSchema(string filename)
		{
			// Declared before the try so that the catch can close a reader opened before a later
			// line failed.
			StreamReader sr = null;
			// Each line is trimmed first. Blank lines and lines starting with '#' are skipped.
			// Every other line must split on '=' into exactly two parts, so a line with no '=' or
			// with two, such as "ColorSky = 1 = 2", aborts the load.
			try
			{
                // This text is used only as an exception message that the catch below discards, so
                // callers see just false.
                string strWrongLine = "Неправильный формат файла схемы!";
                // Получаем тип этого класса
                Type schemaType = typeof(ViewSchema);
                // Все представленные в этом классе свойства
                PropertyInfo[] props = schemaType.GetProperties();
                
                // Открываем файл
                sr = new StreamReader(filename);
                
                // Пока не дошли до кона файла
                while (sr.EndOfStream == false)
                {
                    // Считываем строку и обрезаем ее по краям
                    string inLine = sr.ReadLine().Trim();

                    // Если это коментарий или пустая строка
                    if (inLine.StartsWith("#") || inLine == string.Empty)
                    {
                        // То просто пропускаем ее
                        continue;
                    }
                        
                    // Иначе разделяем саму строчку по символу '=', на две части
                    string[] strs = inLine.Split('=');
                    // Если получилось не две части
                    if (strs.Length != 2)
                    {
                        // То бросаем исключение
                        throw new Exception(strWrongLine);
                    }

                    // Получаем имя свойства
                    string propName = strs[0].Trim();
                    // И его значения
                    string propVal = strs[1].Trim();

                    // Если это имя свойства уникально
                    if (props.Count(c => c.Name == propName) == 1)
                    {
                        // То берем первое свойств с данным именем
                        PropertyInfo prop = props.First(p => p.Name == propName);
                        // Если его тип - System.Drawing.Color
                        if (prop.PropertyType == typeof(Color))
                        {
                            // Разделяем значения по запятым
							string[] propcl = propVal.Split(',');
							// A name is used only if exactly one public property has it. Matching
							// is case-sensitive, so "colorsky = 0,0,0" changes nothing. Unknown
							// names and non-Color properties are skipped silently. A Color value
							// must have exactly three comma parts, so a four-part line with alpha
							// fails here.
							if (propcl.Length != 3)
							{
								throw new Exception(strWrongLine);
							}
                            // Получаем составляющие каналы
							int r = Convert.ToInt32(propcl[0].Trim());
							// Convert.ToInt32 throws on text that is not a number, as in "ColorSky
							// = 1, , 3", and the three-argument FromArgb throws for a channel
							// outside 0–255, such as 300. Either error lands in the catch.
							int g = Convert.ToInt32(propcl[1].Trim());
							// For "ColorSky = 0, 0, 0", the three values are 0, 0 and 0, so
							// SetValue below gives ColorSky opaque black with alpha 255.
							int b = Convert.ToInt32(propcl[2].Trim());
                            
                            // Вызываем метод SetValue() у объекта Prop, что бы задать ему такой вот цвет
                            prop.SetValue(this, Color.FromArgb(r, g, b), null);
                        }

                    }
                }

                // Reached only when every line has parsed; the catch closes the reader on the
                // failure path.
                sr.Close();

                // Выходим, возвращая результат TRUE
                return true;
			}
			catch (Exception)
			{
				// Each SetValue takes effect at once, so colours from lines before the failing one
				// stay changed. A false result can leave the schema partly loaded.
				if (sr != null)
					sr.Close();
                // Если возникли исключения, то выходим, возвращая результат FALSE
				return false;
			}
		}
	}
}
