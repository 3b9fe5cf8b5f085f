/*
 * Holds settings in two groups, one for vertical and one for horizontal elements, and each group
 * has the same five RuleParameterExtended values.
 */
using SelteRio.Revit.FramingExtensions4D.Forms.RP;

namespace SelteRio.Revit.FramingExtensions4D.Classes.DataClasses.DefaultConfig.ViewModel;

public class VerticalAndHorizontalTypesVM
{
  public TypeSettingsVM VerticalElementsSettings { get; set; }
  public TypeSettingsVM HorizontalElementsSettings { get; set; }

  /// <summary>
  /// The constructor sets nothing, so both settings groups stay null until a caller assigns them.
  /// </summary>
  public VerticalAndHorizontalTypesVM()
  {
  }
}

public class TypeSettingsVM
{
  public RuleParameterExtended SelectedType { get; set; }
  public RuleParameterExtended Width { get; set; }
  public RuleParameterExtended Depth { get; set; }
  public RuleParameterExtended DepthByLayer { get; set; }
  public RuleParameterExtended UseForAll { get; set; }
}
