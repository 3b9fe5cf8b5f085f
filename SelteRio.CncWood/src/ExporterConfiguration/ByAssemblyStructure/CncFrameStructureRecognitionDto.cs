/*
 * Root configuration for recognizing frame structure, stored as FrameStructRecognitionConfig.xml
 * in the active configurations folder. ConstructRepository wires the file to a repository that
 * takes Init through the default factory, runs CheckAndSetDefaultValues on each loaded object and
 * asks IsConfigurationResaveRequired whether to write the object back. The load step compares the
 * stored version with the current one, stamps the current version, and fills in missing nested
 * settings and blank parameter names. A file from an older version is therefore upgraded and
 * flagged for resave.
 */
using System;
using System.IO;
using SelteRio.Repository.Data.Factory.Implemantations;
using SelteRio.Repository.Data.Factory.Interfaces;
using SelteRio.Repository.Repositories.Interfaces;
using SelteRio.Utilities;

namespace SelteRio.CncWood.ExporterConfiguration.ByAssemblyStructure;

public class CncFrameStructureRecognitionDto
{
    public static IRepository<CncFrameStructureRecognitionDto> ConstructRepository()
    {
        return RepositoryXmlBuilder<CncFrameStructureRecognitionDto>
            .Create(Path.Combine(Core.GetActiveConfigurationsLocation(), "FrameStructRecognitionConfig.xml"))
            .SetDefaultProvider(new DefaultCncFrameStructureRecognitionDtoFactory())
            .SetLoadProcessingFunc(CheckAndSetDefaultValues)
            .SetCheckForInstantResaveFunc(IsConfigurationResaveRequired)
            .Build();
    }

    /// <summary>
    /// Not serialized, so the flag is never read from the file and describes only the object just
    /// loaded.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public bool ResaveRequired { get; set; }

    public string VersionString { get; set; }

    public string MemberModuleGroupParameter { get; set; }
    public string MemberExcludeParameter { get; set; }

    public CncFrameMemberTypeRecognitionDto MemberTypeRecognitionSettings { get; set; }

    public CncFrameMemberLayerLocationDto MemberLayerRecognitionSettings { get; set; }

    private CncFrameStructureRecognitionDto()
    {
    }

    public static CncFrameStructureRecognitionDto Init()
    {
        return new CncFrameStructureRecognitionDto
        {
            VersionString = GetCurrentVersinForConfiguration().ToString(),
            MemberModuleGroupParameter = GetDefaultMemberModuleGroupParameter(),
            MemberExcludeParameter = GetDefaultMemberExcludeParameter(),
            MemberTypeRecognitionSettings = CncFrameMemberTypeRecognitionDto.Init(),
            MemberLayerRecognitionSettings = CncFrameMemberLayerLocationDto.Init(),
        };
    }

    private static CncFrameStructureRecognitionDto CheckAndSetDefaultValues(CncFrameStructureRecognitionDto configuration)
    {
        if (configuration is null) { return configuration; }

        configuration.ResaveRequired = configuration.GetVersion().CompareTo(GetCurrentVersinForConfiguration()) < 0;
        configuration.VersionString = GetCurrentVersinForConfiguration().ToString();

        if (configuration.MemberTypeRecognitionSettings is null)
        {
            configuration.MemberTypeRecognitionSettings = CncFrameMemberTypeRecognitionDto.Init();
        }
        // Runs after the null replacement, so it is never called on null; the same order holds for
        // the layer settings below.
        configuration.MemberTypeRecognitionSettings.CheckForNullValues();

        if (configuration.MemberLayerRecognitionSettings is null)
        {
            configuration.MemberLayerRecognitionSettings = CncFrameMemberLayerLocationDto.Init();
        }
        configuration.MemberLayerRecognitionSettings.CheckForNullValues();


        if (string.IsNullOrWhiteSpace(configuration.MemberModuleGroupParameter))
        {
            configuration.MemberModuleGroupParameter = GetDefaultMemberModuleGroupParameter();
        }

        if (string.IsNullOrWhiteSpace(configuration.MemberExcludeParameter))
        {
            configuration.MemberExcludeParameter = GetDefaultMemberExcludeParameter();
        }

        return configuration;
    }

    public static Version GetCurrentVersinForConfiguration()
    {
        return new Version(1, 0, 0, 0);
    }

    public Version GetVersion()
    {
        if (System.Version.TryParse(VersionString, out var version) is false)
        {
            return new Version(0, 0, 0, 0);
        }

        return version;
    }

    private static string GetDefaultMemberModuleGroupParameter()
    {
        return "CNC Module";
    }

    private static string GetDefaultMemberExcludeParameter()
    {
        return "CNC Exclude";
    }

    /// <summary>
    /// Reads the flag set by CheckAndSetDefaultValues, so it is meaningful only after that step has
    /// run on the same object; null gives false.
    /// </summary>
    private static bool IsConfigurationResaveRequired(CncFrameStructureRecognitionDto configuration)
    {
        return configuration is not null && configuration.ResaveRequired;
    }
}

public class DefaultCncFrameStructureRecognitionDtoFactory : IFactory<CncFrameStructureRecognitionDto>
{
    public CncFrameStructureRecognitionDto Construct()
    {
        return CncFrameStructureRecognitionDto.Init();
    }
}
