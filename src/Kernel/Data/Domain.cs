/*
 * Read-only view of a domain's name, its comment and the Measure linked through Dom_Measure.
 */
namespace Kernel.Data
{
    using MeasureUnits;

    public class Domain : DMObject
    {
        public string Name { get { return GetValue("Name") as string; } }
        public string Comment { get { return GetValue("Comment") as string; } }
        public Measure Measure { get { return GetValue("Dom_Measure") as Measure; } }
    }
}
