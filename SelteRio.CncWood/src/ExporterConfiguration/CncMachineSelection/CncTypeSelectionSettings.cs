/*
 * Stores which CNC machine is selected, as an XML file under the application data location. The
 * repository uses DefaultSettingsFactory as its default provider. That factory returns a new
 * settings object whose CncSelectedMachine holds the machine type set by the CncMachine
 * initializer.
 */
using SelteRio.ElementExtentions.StorageClasses.CNC.DataClasses;
using SelteRio.Repository.Repositories.Implementations;
using SelteRio.Repository.Repositories.Interfaces;
using SelteRio.Utilities;
using AppDomainUtils = SelteRio.Utilities.AppDomainUtils;

namespace SelteRio.CncWood.ExporterConfiguration.CncMachineSelection;

public class CncTypeSelectionSettings
{
    public CncSelectedMachine CncMachineSettings { get; set; }

    /// <summary>
    /// Creating the nested object here means a newly constructed instance never has a null
    /// CncMachineSettings.
    /// </summary>
    public CncTypeSelectionSettings()
    {
        CncMachineSettings = new CncSelectedMachine();
    }

    public static IRepository<CncTypeSelectionSettings> ConstructRepository()
    {
        return XmlFileRepository<CncTypeSelectionSettings>.Create(
                AppDomainUtils.ApplicationData.GetFileName("CncMachineSelectionSettings.xml", false))
            .SetDefaultProvider(new DefaultSettingsFactory());
    }
}

public class DefaultSettingsFactory : Repository.Data.Factory.Interfaces.IFactory<CncTypeSelectionSettings>
{
    public CncTypeSelectionSettings Construct()
    {
        return new CncTypeSelectionSettings();
    }
}

public class CncSelectedMachine
{
    public CncType CncMachine { get; set; } = CncType.Randek240;
}
