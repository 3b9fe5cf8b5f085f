// Stand-in of the host API's elements: they live in a Document and carry parameters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Element
    {
        private readonly List<Parameter> _parameters = new List<Parameter>();
        private ElementId _typeId = ElementId.InvalidElementId;

        public Document Document { get; internal set; }
        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public string UniqueId { get; internal set; }
        public virtual string Name { get; set; }
        public Category Category { get; internal set; }
        public ParameterSet Parameters => new ParameterSet(_parameters);

        public Parameter AddParameter(Parameter parameter)
        {
            _parameters.RemoveAll(p => p.Definition.Name == parameter.Definition.Name);
            _parameters.Add(parameter);
            return parameter;
        }

        public Parameter LookupParameter(string name) =>
            _parameters.FirstOrDefault(p => p.Definition.Name == name);

        public Parameter get_Parameter(BuiltInParameter parameterId) =>
            _parameters.FirstOrDefault(p => p.BuiltInParameter == parameterId);

        public ElementId GetTypeId() => _typeId;
        public void SetTypeId(ElementId typeId) { _typeId = typeId; }

        public ElementId AssemblyInstanceId { get; internal set; } = ElementId.InvalidElementId;

        // Extensible storage: the ids of the schemas whose data the element carries.
        private readonly List<Guid> _entitySchemaGuids = new List<Guid>();
        public IList<Guid> GetEntitySchemaGuids() => _entitySchemaGuids.ToList();
        public void AddEntitySchemaGuid(Guid schemaGuid) { _entitySchemaGuids.Add(schemaGuid); }
    }

    public class ElementType : Element
    {
        // The stand-in renders no model: the preview is a blank image of the asked size.
        public System.Drawing.Bitmap GetPreviewImage(System.Drawing.Size size) => new System.Drawing.Bitmap(size.Width, size.Height);
    }

    public class FamilySymbol : ElementType { }

    public class Dimension : Element { }

    public class IndependentTag : Element { }
}
