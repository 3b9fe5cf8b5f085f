using SelteRio.CncWood.ExporterConfiguration.CncMachineSelection;
using SelteRio.ElementExtentions.StorageClasses.CNC.DataClasses;
using SelteRio.Utilities.AppDomainUtils;

namespace SelteRio.CncWood
{
    /// <summary>
    /// The machine and the configuration folder the export works with.
    /// </summary>
    public static class Core
    {
        /// <summary>
        /// The machine last saved in the machine selection, read from its settings file each time.
        /// </summary>
        public static CncType SawType
        {
            get { return CncTypeSelectionSettings.ConstructRepository().Load().CncMachineSettings.CncMachine; }
        }

        /// <summary>
        /// The folder of the export configurations in the tool's application data, created when
        /// missing.
        /// </summary>
        public static string GetActiveConfigurationsLocation()
        {
            return ApplicationData.GetFolderInApplicationDataAndToolFolder("Configurations");
        }
    }
}
