/*
 * Describes how frame members are classified by type: the name of the parameter to read and, for
 * each of six categories, the parameter values that mark a member as that category. Init fills
 * everything from private default getters, each of which returns a new list. After loading,
 * CheckForNullValues restores the name and any empty category list. GetAllPossibleValues joins all
 * six lists, and PlateStudParameterValues joins only the plate and stud lists.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SelteRio.CollectionExtensions;

namespace SelteRio.CncWood.ExporterConfiguration.ByAssemblyStructure;

public class CncFrameMemberTypeRecognitionDto
{
    public string MemberTypeParameterName { get; set; }

    public List<string> PlateParameterValues { get; set; }
    public List<string> StudParameterValues { get; set; }
    public List<string> SidingParameterValues { get; set; }
    public List<string> SheathingParameterValues { get; set; }
    public List<string> MembraneParameterValues { get; set; }
    public List<string> InsulationSheatValues { get; set; }

    private CncFrameMemberTypeRecognitionDto()
    {
    }
    /// <summary>
    /// The constructor is private, so code elsewhere gets instances from Init, which gives every
    /// property its default.
    /// </summary>
    public static CncFrameMemberTypeRecognitionDto Init()
    {
        return new CncFrameMemberTypeRecognitionDto
        {
            MemberTypeParameterName = GetDefaultMemberTypeParameterName(),
            PlateParameterValues = GetDefaultPlateParameterValues(),
            StudParameterValues = GetDefaultStudParameterValues(),
            SidingParameterValues = GetDefaultSidingParameterValues(),
            SheathingParameterValues = GetDefaultSheathingParameterValues(),
            MembraneParameterValues = GetDefaultMembraneParameterValues(),
            InsulationSheatValues = GetDefaultInsulationSheatValues(),
        };
    }

    /// <summary>
    /// Concatenates the six lists in the order plate, stud, siding, sheathing, membrane,
    /// insulation, skipping any list that IsNotEmpty rejects and keeping duplicates. With the
    /// defaults the result has nine entries: Plate, Stud, Siding, Vertical Siding, Horizontal
    /// Siding, Sheathing, Panel, Membrane, Insulation.
    /// </summary>
    public List<string> GetAllPossibleValues()
    {
        var allElementTypes = new List<string>();
        if (PlateParameterValues.IsNotEmpty())
        {
            allElementTypes.AddRange(PlateParameterValues);
        }

        if (StudParameterValues.IsNotEmpty())
        {
            allElementTypes.AddRange(StudParameterValues);
        }

        if (SidingParameterValues.IsNotEmpty())
        {
            allElementTypes.AddRange(SidingParameterValues);
        }

        if (SheathingParameterValues.IsNotEmpty())
        {
            allElementTypes.AddRange(SheathingParameterValues);
        }

        if (MembraneParameterValues.IsNotEmpty())
        {
            allElementTypes.AddRange(MembraneParameterValues);
        }

        if (InsulationSheatValues.IsNotEmpty())
        {
            allElementTypes.AddRange(InsulationSheatValues);
        }

        return allElementTypes;
    }

    /// <summary>
    /// Unlike the layer settings, every value list is checked here as well. A whitespace name is
    /// replaced with the default, and so is any list that IsEmpty reports, which gets a new default
    /// list. A loaded file that clears a category therefore gets that category's defaults back.
    /// </summary>
    public void CheckForNullValues()
    {
        if (string.IsNullOrWhiteSpace(MemberTypeParameterName))
        {
            MemberTypeParameterName = GetDefaultMemberTypeParameterName();
        }

        if (PlateParameterValues.IsEmpty())
        {
            PlateParameterValues = GetDefaultPlateParameterValues();
        }

        if (StudParameterValues.IsEmpty())
        {
            StudParameterValues = GetDefaultStudParameterValues();
        }

        if (SidingParameterValues.IsEmpty())
        {
            SidingParameterValues = GetDefaultSidingParameterValues();
        }

        if (SheathingParameterValues.IsEmpty())
        {
            SheathingParameterValues = GetDefaultSheathingParameterValues();
        }

        if (MembraneParameterValues.IsEmpty())
        {
            MembraneParameterValues = GetDefaultMembraneParameterValues();
        }

        if (InsulationSheatValues.IsEmpty())
        {
            InsulationSheatValues = GetDefaultInsulationSheatValues();
        }
    }

    private static string GetDefaultMemberTypeParameterName()
    {
        return "Usage";
    }

    private static List<string> GetDefaultPlateParameterValues()
    {
        return ["Plate"];
    }
    private static List<string> GetDefaultStudParameterValues()
    {
        return ["Stud"];
    }
    /// <summary>
    /// Siding and sheathing are the only categories with more than one default value, three and
    /// two.
    /// </summary>
    private static List<string> GetDefaultSidingParameterValues()
    {
        return ["Siding", "Vertical Siding", "Horizontal Siding"];
    }

    private static List<string> GetDefaultSheathingParameterValues()
    {
        return ["Sheathing", "Panel"];
    }
    private static List<string> GetDefaultMembraneParameterValues()
    {
        return ["Membrane"];
    }

    private static List<string> GetDefaultInsulationSheatValues()
    {
        return ["Insulation"];
    }

    /// <summary>
    /// Returns a new list with the plate values followed by the stud values, skipping either list
    /// if IsNotEmpty rejects it. With the defaults this gives Plate, Stud.
    /// </summary>
    [SuppressMessage("Style", "IDE0046:Convert to conditional expression", Justification = "<Pending>")]
    public List<string> PlateStudParameterValues()
    {
        var allElementTypes = new List<string>();
        if (PlateParameterValues.IsNotEmpty())
        {
            allElementTypes.AddRange(PlateParameterValues);
        }

        if (StudParameterValues.IsNotEmpty())
        {
            allElementTypes.AddRange(StudParameterValues);
        }

        return allElementTypes;
    }

}
