// Stand-in of the host API's parameters: a named value of one storage type on an element.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public enum StorageType { Integer, Double, String, ElementId }

    public enum BuiltInParameter
    {
        INVALID = -1,
        PROJECT_NAME = -1006903,
        PROJECT_NUMBER = -1006902,
    }

    public class Definition
    {
        internal Definition(string name) { Name = name; }
        public string Name { get; }
        internal ForgeTypeId DataType { get; set; }
        public ForgeTypeId GetDataType() => DataType;
    }

    public class Parameter
    {
        private readonly object _value;

        public Parameter(string name, StorageType storageType, object value = null, BuiltInParameter builtIn = BuiltInParameter.INVALID,
            ForgeTypeId dataType = null)
        {
            // A non-text parameter with no given data type gets an empty id here, unlike Revit's
            // real specs.
            Definition = new Definition(name) { DataType = dataType ?? (storageType == StorageType.String ? SpecTypeId.String.Text : new ForgeTypeId()) };
            StorageType = storageType;
            BuiltInParameter = builtIn;
            _value = value;
        }

        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public BuiltInParameter BuiltInParameter { get; }

        public string AsString() => StorageType == StorageType.String ? (string)_value : null;

        /// <summary>
        /// Revit formats with document units and shows an id value as the element's name; this
        /// returns raw invariant values.
        /// </summary>
        public string AsValueString() => StorageType switch
        {
            StorageType.String => (string)_value,
            StorageType.Integer => _value == null ? null : ((int)_value).ToString(CultureInfo.InvariantCulture),
            StorageType.Double => _value == null ? null : ((double)_value).ToString(CultureInfo.InvariantCulture),
            StorageType.ElementId => _value?.ToString(),
            _ => null,
        };
    }

    public class ParameterSet : IEnumerable
    {
        private readonly List<Parameter> _parameters;

        internal ParameterSet(List<Parameter> parameters) { _parameters = parameters; }

        public IEnumerator GetEnumerator() => _parameters.GetEnumerator();
    }
}
