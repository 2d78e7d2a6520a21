/*
 * Read-only views of measures and measure units; a unit points to its measure through MU_Measure.
 */
namespace MeasureUnits
{
    using System;
    using Kernel.Data;

    public class Measure : DMObject
    {
        public string Name { get { return GetValue("Name") as string; } }
    }

    public class MeasureUnit : DMObject
    {
        public string Name { get { return GetValue("Name") as string; } }
        public string Abbreviaty { get { return GetValue("Abbreviaty") as string; } }
        public Measure Measure { get { return GetValue("MU_Measure") as Measure; } }

        // "Metre (m)"; just the name when there is no abbreviation.
        public string GetFullName()
        {
            // Uses ToString, so a unit without a Name gives "" or " (m)".
            return String.IsNullOrEmpty(Abbreviaty) ? ToString() : ToString() + " (" + Abbreviaty + ")";
        }
    }
}
