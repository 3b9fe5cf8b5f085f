/*
 * Holds the project-information parameters chosen for the project name and the object number, plus
 * how header boolean values are written. The selected parameters and HeaderBooleanValue are
 * persisted. The list of choices is refilled from a Revit document by
 * FillAvailableParametersFromProjectInfo. That method reads the project information's text
 * parameters and rebinds each saved selection to the matching entry in the fresh list. It then
 * stores the list sorted by name. HeaderBooleanValuesVisible ties the header setting to the
 * DieboldECut saw type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SelteRio.CncWood.Utils;
using SelteRio.CommonControls.UI.ItemsSelection;
using SelteRio.ElementExtentions.ParametersReading;
using SelteRio.ElementExtentions;
using SelteRio.ElementExtentions.StorageClasses.CNC.DataClasses;
using SelteRio.Utilities.Comparers;
using SelteRio.Utilities;
using Autodesk.Revit.DB;
using SelteRio.Wpf.Extensions.Base;

namespace SelteRio.CncWood.ExporterConfiguration.ProjectInfo
{
    public class ProjectInformation : BindableBase
    {
        #region Private members

        private ParameterInfoBase _projectNameParameter;

        private ParameterInfoBase _objectNumberParameter;

        [XmlIgnore]
        private List<ParameterInfoBase> _availableParameters;

        private HeaderBooleanValuesType _headerBooleanValue;

        #endregion

        #region Public members

        public ParameterInfoBase ProjectNameParameter
        {
            get { return _projectNameParameter; }
            set { SetProperty(ref _projectNameParameter, value); }
        }

        public ParameterInfoBase ObjectNumberParameter
        {
            get { return _objectNumberParameter; }
            set { SetProperty(ref _objectNumberParameter, value); }
        }

        /// <summary>
        /// Unlike the other properties, this setter raises no change notification.
        /// </summary>
        [XmlIgnore]
        public List<ParameterInfoBase> AvailableParameters
        {
            get { return _availableParameters; }
            set { _availableParameters = value; }
        }

        public HeaderBooleanValuesType HeaderBooleanValue
        {
            get { return _headerBooleanValue; }
            set { SetProperty(ref _headerBooleanValue, value); }
        }

        [XmlIgnore]
        public bool HeaderBooleanValuesVisible
        {
            // This is recalculated on each read, so it follows the current Core.SawType.
            get { return Core.SawType == CncType.DieboldECut; }
        }

        /// <summary>
        /// Each read returns a new list containing Numeric and then String.
        /// </summary>
        [XmlIgnore]
        public List<HeaderBooleanValuesType> AvailableHeaderBooleanValues =>
            new List<HeaderBooleanValuesType>
            {
                HeaderBooleanValuesType.Numeric,
                HeaderBooleanValuesType.String
            };

        #endregion

        #region Internal methods
        /// <summary>
        /// Reads the text parameters of doc.ProjectInformation and points the saved selections at
        /// entries from that list. Call it after loading settings and before showing the selectors.
        /// </summary>
        internal void FillAvailableParametersFromProjectInfo(Document doc)
        {
            // Any exception is swallowed. Properties keep whatever was assigned before the
            // failure, which can include an already rebound ProjectNameParameter.
            try
            {
                // Only parameters of Revit's text spec (SpecTypeId.String.Text) are requested, so
                // numeric or other spec types never appear as choices.
                var parameters = ParameterInfoBase.GetAllParametersFromElement(doc.ProjectInformation, false, SpecTypeId.String.Text);

                // If the list is null or empty, nothing changes. The earlier selections and
                // AvailableParameters stay as they were.
                if (!parameters.IsNullOrEmptyIList())
                {
                    //Selected project name parameter
                    if (ProjectNameParameter != null)
                    {
                        // Replaces the saved selection with the list entry that
                        // ParameterInfoBase.AreEqual matches. If nothing matches, List.Find
                        // returns null and the selection is cleared.
                        ProjectNameParameter = parameters.Find(x => ParameterInfoBase.AreEqual(x, ProjectNameParameter));
                    }

                    //Selected object number parameter
                    if (ObjectNumberParameter != null)
                    {
                        ObjectNumberParameter = parameters.Find(x => ParameterInfoBase.AreEqual(x, ObjectNumberParameter));
                    }

                    //Available parameters
                    parameters = parameters.OrderBy(x => x.Name, new AlphanumComparatorIvariantCultureInfo<string>()).ToList();

                    // The sort happens after both selections are rebound. Reordering the list does
                    // not change which instances the selections refer to.
                    AvailableParameters = parameters;
                }
            }
            catch
            {
                //ignored
            }
        }
        #endregion
    }
}
