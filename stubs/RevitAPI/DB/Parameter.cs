// Stand-in of the host API's parameters: a named value of one storage type on an element.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    public enum StorageType { None, Integer, Double, String, ElementId }

    public enum BuiltInParameter
    {
        INVALID = -1,
        ALL_MODEL_MARK = -1001203,
        ALL_MODEL_TYPE_NAME = -1002002,
        PROJECT_NAME = -1006903,
        PROJECT_NUMBER = -1006902,
        ELEM_TYPE_PARAM = -1002052,
    }

    public class Definition
    {
        public Definition(string name) { Name = name; }
        public string Name { get; }
        internal ForgeTypeId DataType { get; set; }
        public ForgeTypeId GetDataType() => DataType;
    }

    public class Parameter
    {
        private object _value;

        public Parameter(string name, StorageType storageType, object value = null, BuiltInParameter builtIn = BuiltInParameter.INVALID,
            ForgeTypeId dataType = null)
        {
            Definition = new Definition(name) { DataType = dataType ?? (storageType == StorageType.String ? SpecTypeId.String.Text : new ForgeTypeId()) };
            StorageType = storageType;
            BuiltInParameter = builtIn;
            _value = value;
        }

        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public BuiltInParameter BuiltInParameter { get; }
        public bool IsReadOnly { get; set; }
        public bool HasValue => _value != null;

        public string AsString() => StorageType == StorageType.String ? (string)_value : null;
        public int AsInteger() => StorageType == StorageType.Integer && _value != null ? (int)_value : 0;
        public double AsDouble() => StorageType == StorageType.Double && _value != null ? (double)_value : 0;
        public ElementId AsElementId() => StorageType == StorageType.ElementId ? (ElementId)_value ?? ElementId.InvalidElementId : null;

        public string AsValueString() => StorageType switch
        {
            StorageType.String => (string)_value,
            StorageType.Integer => _value == null ? null : ((int)_value).ToString(CultureInfo.InvariantCulture),
            StorageType.Double => _value == null ? null : ((double)_value).ToString(CultureInfo.InvariantCulture),
            StorageType.ElementId => _value?.ToString(),
            _ => null,
        };

        public bool Set(string value) => SetValue(StorageType.String, value);
        public bool Set(int value) => SetValue(StorageType.Integer, value);
        public bool Set(double value) => SetValue(StorageType.Double, value);
        public bool Set(ElementId value) => SetValue(StorageType.ElementId, value);

        private bool SetValue(StorageType type, object value)
        {
            if (IsReadOnly || type != StorageType)
                return false;
            _value = value;
            return true;
        }
    }

    public class ParameterSet : IEnumerable
    {
        private readonly List<Parameter> _parameters;

        public ParameterSet(List<Parameter> parameters) { _parameters = parameters; }

        public int Size => _parameters.Count;
        public bool IsEmpty => _parameters.Count == 0;
        public IEnumerator GetEnumerator() => _parameters.GetEnumerator();
    }
}
