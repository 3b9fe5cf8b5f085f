/*
 * Lists the distinct text and material parameters of the structural framing members, type
 * parameters included, for the settings to choose from. For each member, the text parameters are
 * merged before the material ones. A name that is already collected is skipped.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using SelteRio.BimCore.Models.Parameters;
using SelteRio.ElementExtentions;
using SelteRio.ElementExtentions.ParametersReading;

namespace SelteRio.CncUtils.BuisnessLogic.Providers
{
    public static class MaterialsProvider
    {
        /// <summary>
        /// The text and material parameters of the structural framing members and their types, one
        /// per name.
        /// </summary>
        public static List<IParamInfo> CollectStructuralFramingTextAndMaterialParameters(DocumentContainer docH)
        {
            var collected = new List<IParamInfo>();
            // Only instances are collected here; type parameters are reached through the flag
            // passed below.
            var members = new FilteredElementCollector(docH.Doc).OfCategory(BuiltInCategory.OST_StructuralFraming).WhereElementIsNotElementType().ToElements();
            foreach (var member in members)
            {
                FileNamingPartsProvider.AddNew(collected, ParameterInfoBase.GetAllParametersFromElement(member, true, SpecTypeId.String.Text));
                FileNamingPartsProvider.AddNew(collected, ParameterInfoBase.GetAllParametersFromElement(member, true, SpecTypeId.Reference.Material));
            }

            return collected;
        }
    }
}
