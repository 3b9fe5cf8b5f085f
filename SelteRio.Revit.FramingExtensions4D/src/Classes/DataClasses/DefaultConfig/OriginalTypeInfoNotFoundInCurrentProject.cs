/*
 * Captures a type's identity (name, family name, UID) and its width and depth, copied from a
 * CommonTypeInfoBase, a SerializedType or raw values, so the type can later be matched against
 * either source by identity alone.
 */
using SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.OpeningModel.Configurations.LayeredTypes;

namespace SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig;

public class OriginalTypeInfoNotFoundInCurrentProject
{
    public string TypeName { get; set; }
    /// <summary>
    /// Get-only, so the family name is fixed once a constructor sets it, while the other members
    /// stay writable.
    /// </summary>
    public string TypeFamilyName { get; }
    public string TypeUID { get; set; }
    
    /// <summary>
    /// Width and Depth are stored but take no part in either IsEqaulTo comparison.
    /// </summary>
    public double Width { get; set; }
    public double Depth { get; set; }
    
    public OriginalTypeInfoNotFoundInCurrentProject(CommonTypeInfoBase commonTypeInfo)
    {
        TypeName = commonTypeInfo.TypeName;
        TypeFamilyName = commonTypeInfo.TypeFamilyName;
        TypeUID = commonTypeInfo.TypeUID;
        
        Width = commonTypeInfo.Width;
        Depth = commonTypeInfo.Depth;
    }
    
    public OriginalTypeInfoNotFoundInCurrentProject(SerializedType serializedType)
    {
        TypeName = serializedType.TypeName;
        TypeFamilyName = serializedType.TypeFamilyName;
        TypeUID = serializedType.TypeUID;
        
        Width = serializedType.Width;
        Depth = serializedType.Depth;
    }
    
    /// <summary>
    /// Takes the family name before the type name, unlike the property order above, so callers must
    /// pass arguments in this order.
    /// </summary>
    public OriginalTypeInfoNotFoundInCurrentProject(string typeFamilyName, string typeName, string typeUid, double width, double depth)
    {
        TypeFamilyName = typeFamilyName;
        TypeName = typeName;
        TypeUID = typeUid;
        
        Width = width;
        Depth = depth;
    }

    /// <summary>
    /// Returns false for null; otherwise it matches name, family name and UID with ordinal,
    /// case-sensitive string equality, so two types that differ only in Width still count as equal.
    /// </summary>
    public bool IsEqaulTo(CommonTypeInfoBase commonTypeInfo)
    {
        return commonTypeInfo != null && 
               commonTypeInfo.TypeName == TypeName && 
               commonTypeInfo.TypeFamilyName == TypeFamilyName && 
               commonTypeInfo.TypeUID == TypeUID;
    }

    /// <summary>
    /// Applies the same identity test as the overload above to a serialized type.
    /// </summary>
    public bool IsEqaulTo(SerializedType serializedType)
    {
               return serializedType is not null && 
               serializedType.TypeName == TypeName && 
               serializedType.TypeFamilyName == TypeFamilyName && 
               serializedType.TypeUID == TypeUID;
    }
}
