/*
 * Holds the fixed names the extension looks up: rules-configuration XML file names and a version
 * string, Revit parameter names, rule parameter keys, and two build-time switches. Apart from
 * these constants, three static fields carry process-wide state: two flags and an ordered list of
 * rule field names, all of which can be changed at run time.
 */
using System;
using System.Collections.Generic;

namespace SelteRio.Revit.Extentions.VB
{
    public class GlobalConstantsIE
    {

        #region Fields
        internal const string RulesConfigurationChangesVersion = "1.1";
        internal const string RulesConfigurationFileName = "_RulesConfiguration.xml";
        internal const string RulesConfigurationChangesFileName = "_RulesConfigurationChanges.xml";

        internal const string ElementGroupingRoomNumber = "RoomNumber";
        internal const string RoomPowerParameterName = "Design Heating Load";
        internal const string ElementTypePowerParameterName = "Power";
        internal const string HostID = "HostID";

        internal const string BeamDetailType = "Beam Detail Type";
        internal const string H3 = "H3";
        internal const string ColumnDetailType = "Column Detail Type";




        internal const string DistanceTo_ParameterName = "Distance To";
        internal const string ConnectionRotation_ParameterName = "Connection Rotation";

        /// <summary>
        /// Only this constant is public. As a C# const, its value is copied into any code compiled
        /// against it, so other assemblies must be rebuilt if it changes.
        /// </summary>
        public const string ConnectionType_RuleParameterName = "ConnectionType";
        internal const string ConnectionType_V_RuleParameterName = "V";
        internal const string ConnectionType_H_RuleParameterName = "H";
        internal const string ConnectionDirection_RuleParameterName = "ConnectionDirection";
        internal const string Connect2Category_RuleParameterName = "Connect2Category";
        internal const string IntersectionCategory_RuleParameterName = "IntersectionCategory";
        internal const string IntersectionFamilyType_RuleParameterName = "IntersectionFamilyType";
        internal const string IntersectionMaxDistance_RuleParameterName = "IntersectionMaxDistance";


        /// <summary>
        /// Because these are const true, any condition that tests them is fixed when the code is
        /// compiled.
        /// </summary>
        internal const bool AllowVerticalElementsInHorizontalFaceInsert = true;
        internal const bool AllowVerticalElementsInSplit = true;




        internal const string Rule_FieldName = "Rule";
        /// <summary>
        /// Unlike the constants, these static fields can be reassigned at run time, and every
        /// reader in the process sees the new value.
        /// </summary>
        internal static bool ShowAdditionalParameters = true;

        internal static bool IsSmartHangers = false;
        /// <summary>
        /// The list has 11 entries: six literal names followed by five rule-parameter constants
        /// from above, so renaming one of those constants also changes its entry here. The field is
        /// not readonly, so both the reference and the list contents can be modified.
        /// </summary>
        internal static List<string> SmartHangersRulesOrder = new List<string>
                {
                    "LayoutRule",
                    "LayoutRuleValue",
                    "Justification",
                    "SEExtension",
                    "SEExtensionOption",
                    "Offset",

                    ConnectionType_RuleParameterName,
                    ConnectionDirection_RuleParameterName,
                    Connect2Category_RuleParameterName,
                    IntersectionCategory_RuleParameterName,
                    IntersectionFamilyType_RuleParameterName
                };
        #endregion
    }
}
