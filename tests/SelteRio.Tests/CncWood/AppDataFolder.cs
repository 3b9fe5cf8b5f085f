using System;
using System.IO;
using SelteRio.Utilities.AppDomainUtils;

namespace SelteRio.Tests.CncWood;

/// <summary>
/// Points the settings folders of the process at a fresh temporary folder for one test and clears
/// the sub-product overrides after it (the tests using it run in the "AppDomain values" collection).
/// </summary>
public class AppDataFolder : IDisposable
{
    public string Product { get; } = Path.Combine(Path.GetTempPath(), "SelteRioCncTests" + Guid.NewGuid().ToString("N"));

    public AppDataFolder()
    {
        ConfigAppDomain.SetValue("ApplicationData_ProductH8", Product);
        ConfigAppDomain.SetValue("ApplicationData_SubProductH8", "Sub");
    }

    public void Dispose()
    {
        ConfigAppDomain.SetValue("ApplicationData_ProductH8", null);
        ConfigAppDomain.SetValue("ApplicationData_SubProductH8", null);
        ConfigAppDomain.SetValue("ApplicationData_SubProductH8StaticFolder", null);
        ConfigAppDomain.SetValue("ApplicationData_SubProductH8_HACK", null);
        if (Directory.Exists(Product))
            Directory.Delete(Product, true);
    }
}
