namespace Kernel.Data
{
    using System;
    using MeasureUnits;

    public class DomainInUS : DMObject
    {
        public UnitSystem Owner { get { return GetValue("DUS_System") as UnitSystem; } }
        public Domain Domain { get { return GetValue("DUS_Domain") as Domain; } }
        public MeasureUnit MeasureUnit { get { return GetValue("DUS_MU") as MeasureUnit; } }

        // Stored as loaded ("3") or as set (0, 2d, 2m).
        public int Decimals
        {
            get
            {
                object value = GetValue("Decimals");
                return value == null ? 0 : Convert.ToInt32(value);
            }
        }

        public override string ToString()
        {
            return Domain?.ToString() ?? "";
        }
    }
}
