/*
 * Links a unit system, a domain and a measure unit through relationship codes and adds a decimals
 * setting.
 */
namespace Kernel.Data
{
    using System;
    using System.Globalization;
    using MeasureUnits;

    public class DomainInUS : DMObject
    {
        public UnitSystem Owner { get { return GetValue("DUS_System") as UnitSystem; } }
        public Domain Domain { get { return GetValue("DUS_Domain") as Domain; } }
        public MeasureUnit MeasureUnit { get { return GetValue("DUS_MU") as MeasureUnit; } }

        // Stored as loaded ("3", "2.5") or as set (0, 0m, 2.5m).
        public int Decimals
        {
            get
            {
                object value = GetValue("Decimals");
                // Convert.ToInt32 rounds halves to even, so "2.5" gives 2 and "3.5" gives 4.
                return value == null ? 0 : Convert.ToInt32(Convert.ToDecimal(value, CultureInfo.InvariantCulture));
            }
        }

        public override string ToString()
        {
            // Shown as its domain's name, or as "" when it has no domain.
            return Domain?.ToString() ?? "";
        }
    }
}
