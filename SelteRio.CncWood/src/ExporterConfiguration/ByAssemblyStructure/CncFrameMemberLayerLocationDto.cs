/*
 * Holds the names used to place frame members into layers: one parameter name and three lists of
 * layer abbreviations, grouped as main, exterior and internal. Init fills every property from the
 * private default getters. GetAllPossibleValues flattens the three lists into one.
 * CheckForNullValues repairs only the parameter name after loading.
 */
using System.Collections.Generic;
using SelteRio.CollectionExtensions;

namespace SelteRio.CncWood.ExporterConfiguration.ByAssemblyStructure;

public class CncFrameMemberLayerLocationDto
{
    public string MemberLayerParameterName { get; set; }

    public List<string> MainLayerAbbreviations { get; set; }
    public List<string> ExteriorLayerAbbreviations { get; set; }
    public List<string> InternalLayerAbbreviations { get; set; }

    private CncFrameMemberLayerLocationDto()
    {
    }

    /// <summary>
    /// The constructor is private, so code elsewhere gets instances from Init. Each default getter
    /// builds a new list, so two instances never share a list and editing one leaves the other
    /// unchanged.
    /// </summary>
    public static CncFrameMemberLayerLocationDto Init()
    {
        return new CncFrameMemberLayerLocationDto
        {
            MemberLayerParameterName = GetDefaultMemberLayerParameterName(),
            MainLayerAbbreviations = GetDefaultMainLayerAbbreviations(),
            ExteriorLayerAbbreviations = GetDefaultExteriorLayerAbbreviations(),
            InternalLayerAbbreviations = GetDefaultInternalLayerAbbreviations(),
        };
    }

    /// <summary>
    /// Appends main, then exterior, then internal abbreviations, skipping any list that IsNotEmpty
    /// rejects and keeping duplicates. With the defaults this yields nine entries: W, F, R, WB, FB,
    /// RB, WA, FA, RA.
    /// </summary>
    public List<string> GetAllPossibleValues()
    {
        var allLayers = new List<string>();
        if (MainLayerAbbreviations.IsNotEmpty())
        {
            allLayers.AddRange(MainLayerAbbreviations);
        }

        if (ExteriorLayerAbbreviations.IsNotEmpty())
        {
            allLayers.AddRange(ExteriorLayerAbbreviations);
        }

        if (InternalLayerAbbreviations.IsNotEmpty())
        {
            allLayers.AddRange(InternalLayerAbbreviations);
        }

        return allLayers;
    }

    /// <summary>
    /// A blank or whitespace name is replaced with the default, while the three abbreviation lists
    /// are left as they are.
    /// </summary>
    public void CheckForNullValues()
    {
        if (string.IsNullOrWhiteSpace(MemberLayerParameterName))
        {
            MemberLayerParameterName = GetDefaultMemberLayerParameterName();
        }
    }

    private static string GetDefaultMemberLayerParameterName()
    {
        return "Element Layer Index";
    }

    private static List<string> GetDefaultMainLayerAbbreviations()
    {
        return ["W", "F", "R"];
    }

    private static List<string> GetDefaultExteriorLayerAbbreviations()
    {
        return ["WB", "FB", "RB"];
    }

    private static List<string> GetDefaultInternalLayerAbbreviations()
    {
        return ["WA", "FA", "RA"];
    }
}
