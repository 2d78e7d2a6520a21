namespace UnitSystems
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Kernel.Data;

    static class Program
    {
        /// <summary>
        /// Opens the Unit systems dialog on a data file: the one named by the first argument, else the
        /// sample beside the program. A second argument names the unit system to open on.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            DataManager dm = new DataManager(args.Length > 0 ? args[0]
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleData.xml"));
            UnitSystem focused = args.Length > 1
                ? dm.GetObjects("DM_UnitSystems").OfType<UnitSystem>().FirstOrDefault(us => us.Name == args[1]) : null;
            uc_UnitSystems.Execute(new fUnitSystems(), dm, focused);
        }
    }
}
