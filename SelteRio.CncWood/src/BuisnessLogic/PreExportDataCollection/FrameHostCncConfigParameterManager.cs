/*
 * Reports whether the element types of the category chosen by host type carry the parameter named
 * "CNC Export Configuration". One check asks whether at least one type has the parameter, and the
 * other whether every type has a non-blank value for it. Both checks read the list collected once
 * in the constructor.
 */
namespace SelteRio.CncWood.BuisnessLogic.PreExportDataCollection
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SelteRio.ElementExtentions;
    using SelteRio.ElementUtils;
    using SelteRio.Revit.Extentions.InsertElements.ByCategory.RulesConfiguration;
    using SelteRio.Utilities;
    using Autodesk.Revit.DB;

    public class FrameHostCncConfigParameterManager
    {
        private DocumentContainer _docH;
        private List<Element> _hostElements;

        public FrameHostCncConfigParameterManager(DocumentContainer docH, HostType hostType)
        {
            _docH = docH;

            // CLT hosts are read from the roofs category. Any other host type leaves the list
            // unset, and both checks then return false.
            switch (hostType)
            {
                case HostType.Wall:
                    _hostElements = CollectorUtils.GetElementTypesOfCategory(_docH.Doc, BuiltInCategory.OST_Walls);
                    break;
                case HostType.Floor:
                    _hostElements = CollectorUtils.GetElementTypesOfCategory(_docH.Doc, BuiltInCategory.OST_Floors);
                    break;
                case HostType.CLT:
                    _hostElements = CollectorUtils.GetElementTypesOfCategory(_docH.Doc, BuiltInCategory.OST_Roofs);
                    break;
                default:
                    break;
            }
        }

        public bool CheckIfCncConfigParameterIsAvailable()
        {
            try
            {
                if (!_hostElements.IsNullOrEmptyIList())
                {
                    // True as soon as one type has the parameter at instance or type level; its
                    // value is not looked at.
                    return _hostElements.Any(he => he.GetParameter_InstanceOrType("CNC Export Configuration") is not null);
                }
            }
            catch (Exception) { }

            return false;
        }

        public bool CheckIfCncConfigParameterIsInAllElements()
        {
            try
            {
                if (!_hostElements.IsNullOrEmptyIList())
                {
                    // An empty list returns false here rather than the true that All would give on
                    // no elements. Any exception while reading values also yields false.
                    return _hostElements.All(he => !string.IsNullOrWhiteSpace(he.GetParameter_InstanceOrType("CNC Export Configuration").GetParameterValueAsStringNotNullable("")));
                }
            }
            catch (Exception) { }

            return false;
        }
    }
}
