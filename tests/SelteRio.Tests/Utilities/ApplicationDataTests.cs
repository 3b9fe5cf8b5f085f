/*
 * Exercises ApplicationData's static helpers: choosing the sub-product folder from process-wide
 * ConfigAppDomain values, handling a file that already exists under each FileExistsAction,
 * creating subfolders named in a file name, and saving and loading XML. Expected paths are built
 * with Folder from the inherited Product folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelteRio.Tests.CncWood;
using SelteRio.Utilities.AppDomainUtils;
using Xunit;
using static SelteRio.Utilities.AppDomainUtils.ApplicationData;

namespace SelteRio.Tests.Utilities;

/// <summary>
/// The product folder is set per process to an absolute temporary folder, which Path.Combine puts
/// in place of the application data folder. ApplicationData joins the file name with '\\' (the
/// host's Windows); on this machine that makes it part of the file name.
/// </summary>
[Collection("AppDomain values")]
public class ApplicationDataTests : AppDataFolder
{
    /// <summary>
    /// Expected folder for a sub-product name, under the Product folder of the AppDataFolder base.
    /// </summary>
    private string Folder(string subProduct) => Path.Combine(Product, subProduct);

    [Fact]
    public void WithoutProcessValuesTheResourceFoldersAreUsed()
    {
        // With both product values cleared, the helper falls back to its built-in names: the
        // application data folder, then SelteRio, then FRAMING.
        ConfigAppDomain.SetValue("ApplicationData_ProductH8", null);
        ConfigAppDomain.SetValue("ApplicationData_SubProductH8", null);

        Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SelteRio", "FRAMING"),
            GetApplicationDataAndToolFolder());
    }

    /// <summary>
    /// The HACK value wins over the plain sub-product, and the static folder is used for CLT. OAK
    /// with neither maps to FRAMING. For example, row two sets Sub and Hack and expects the Hack
    /// folder.
    /// </summary>
    [Theory]
    [InlineData("Sub", null, null, "Sub")]
    [InlineData("Sub", null, "Hack", "Hack")]
    [InlineData("CLT", "Static", null, "Static")]
    [InlineData("OAK", null, null, "FRAMING")]
    public void SettingsFileGoesToTheSubProductFolderOfTheProcess(string subProduct, string staticFolder, string hack, string expectedFolder)
    {
        ConfigAppDomain.SetValue("ApplicationData_SubProductH8", subProduct);
        ConfigAppDomain.SetValue("ApplicationData_SubProductH8StaticFolder", staticFolder);
        ConfigAppDomain.SetValue("ApplicationData_SubProductH8_HACK", hack);

        string path = GetFileName("settings.xml", FileExistsAction.None);

        Assert.Equal(Folder(expectedFolder) + "\\settings.xml", path);
        // Asking for a file name also leaves its folder created on disk.
        Assert.True(Directory.Exists(Folder(expectedFolder)));
    }

    /// <summary>
    /// None and AddIndex keep the old file. Delete and DeleteOrAddIndex remove it and return the
    /// same path. AddIndex instead returns settings1.xml beside it.
    /// </summary>
    [Theory]
    [InlineData(FileExistsAction.None, null, true)]
    [InlineData(FileExistsAction.Delete, null, false)]
    [InlineData(FileExistsAction.DeleteOrAddIndex, null, false)]
    [InlineData(FileExistsAction.AddIndex, "settings1.xml", true)]
    public void FileInTheWayIsKeptDeletedOrIndexed(FileExistsAction action, string indexedName, bool fileStays)
    {
        // This call uses None only to learn the path; the file is then written so it is in the
        // way.
        string inTheWay = GetFileName("settings.xml", FileExistsAction.None);
        File.WriteAllText(inTheWay, "old");

        string path = GetFileName("settings.xml", action);

        Assert.Equal(indexedName == null ? inTheWay : Path.Combine(Folder("Sub"), indexedName), path);
        Assert.Equal(fileStays, File.Exists(inTheWay));
    }

    [Fact]
    public void SubfoldersOfTheFileNameAreMadeInAnExistingFolder()
    {
        string folder = Folder("Export");
        Directory.CreateDirectory(folder);

        // The file name carries its own subfolder, so Wall is created inside the existing folder
        // and the joined path is returned.
        string path = GetFileNameInFolder("Wall\\frame.btl", folder, FileExistsAction.None);

        Assert.Equal(folder + "\\Wall\\frame.btl", path);
        Assert.True(Directory.Exists(folder + "\\Wall"));
    }

    [Fact]
    public void SettingsAreSavedAndLoadedAsXml()
    {
        // Before any save, loading gives null rather than throwing.
        Assert.Null(DeserializeXml(typeof(Settings), "settings.xml"));

        SerializeXml(new Settings { Name = "BTL", Count = 3 }, "settings.xml");
        var loaded = (Settings)DeserializeXml(typeof(Settings), "settings.xml");

        Assert.Equal(("BTL", 3), (loaded.Name, loaded.Count));
    }

    [Fact]
    public void FailedSaveLeavesNoFile()
    {
        // The Dictionary property makes the save fail. The following asserts check that no partial
        // file is left behind and that loading still gives null.
        Assert.ThrowsAny<InvalidOperationException>(() => SerializeXml(new Unwritable(), "settings.xml"));

        Assert.False(File.Exists(GetFilePath("settings.xml")));
        Assert.Null(DeserializeXml(typeof(Settings), "settings.xml"));
    }

    [Fact]
    public void RewritingSettingsKeepsTheFileDate()
    {
        string path = GetFilePath("settings.xml");
        SerializeXmlWithPath(new Settings { Name = "old" }, path);
        var date = new DateTime(2020, 5, 1, 12, 0, 0);
        // The date is set after the first write. The preserving rewrite must then restore it,
        // while a plain write would move it to the current time.
        File.SetLastWriteTime(path, date);

        SerializeXmlWithPreservedDates(new Settings { Name = "new" }, path);

        Assert.Equal("new", ((Settings)DeserializeXmlFromPath(typeof(Settings), path)).Name);
        Assert.Equal(date, File.GetLastWriteTime(path));
    }

    /// <summary>
    /// Used only to force a failed save through its Dictionary property.
    /// </summary>
    public class Unwritable
    {
        public Dictionary<string, int> Values { get; set; } = new();
    }

    /// <summary>
    /// Minimal payload for the save and load round trips.
    /// </summary>
    public class Settings
    {
        public string Name { get; set; }
        public int Count { get; set; }
    }
}
