/*
 * Holds a duration as an amount paired with a time unit. ToDays turns it into a fractional number
 * of days. ToString pairs the amount with a translated unit word. Both switches fall back to days
 * for any unit they do not list.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

/// <summary>
/// The setters change unit and amount in place, so every holder of a shared instance sees the
/// change.
/// </summary>
public sealed class Interval
    {
        // Fields
        private TimeUnit unit = TimeUnit.Day;
        private double amount = 1.0;

        // Methods
        public Interval(double amount, TimeUnit unit)
        {
            this.amount = amount;
            this.unit = unit;
        }

        public TimeUnit GetUnit()
        {
            return this.unit;
        }

        public void SetUnit(TimeUnit value)
        {
            this.unit = value;
        }

        public double GetAmount()
        {
            return this.amount;
        }

        public void SetAmount(double value)
        {
            this.amount = value;
        }

        public double ToDays()
        {
            // Each factor is the fraction of a day in one unit: 1/86400 for a second, 1/1440 for a
            // minute and 1/24 for an hour.
            double daysPerUnit = 1.0;
            switch (this.GetUnit())
            {
                case TimeUnit.Second:
                    daysPerUnit = 1.1574074074074074E-05;
                    break;

                case TimeUnit.Minute:
                    daysPerUnit = 0.00069444444444444447;
                    break;

                case TimeUnit.Hour:
                    daysPerUnit = 0.041666666666666664;
                    break;

                case TimeUnit.Day:
                default:
                    daysPerUnit = 1.0;
                    break;
            }
            // Example: 36 hours gives 36 × 1/24 = 1.5 days, and 90 minutes gives 90 × 1/1440 =
            // 0.0625 days.
            return (this.amount * daysPerUnit);
        }

        public override string ToString()
        {
            string unitName = string.Empty;
            switch (this.GetUnit())
            {
                case TimeUnit.Second:
                    unitName = AppContext.Translator.Translate("second");
                    break;

                case TimeUnit.Minute:
                    unitName = AppContext.Translator.Translate("minute");
                    break;

                case TimeUnit.Hour:
                    unitName = AppContext.Translator.Translate("hour");
                    break;

                case TimeUnit.Day:
                default:
                    unitName = AppContext.Translator.Translate("day");
                    break;
            }
            // string.Format uses the current culture, so a fractional amount such as 1.5 prints
            // with that culture's decimal separator.
            return string.Format("{0} {1}", this.amount, unitName);
        }
    }
