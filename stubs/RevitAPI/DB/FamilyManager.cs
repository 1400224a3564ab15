// Stand-in for Revit's API: FamilyManager, the parameters of a family document in their order.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class FamilyManager
    {
        private List<FamilyParameter> _parameters = new List<FamilyParameter>();
        private readonly List<FamilyType> _types = new List<FamilyType>();
        private readonly Dictionary<Parameter, FamilyParameter> _associations = new Dictionary<Parameter, FamilyParameter>();

        internal FamilyManager()
        {
        }

        public FamilyParameterSet Parameters
        {
            get
            {
                var set = new FamilyParameterSet();
                _parameters.ForEach(n => set.Insert(n));
                return set;
            }
        }

        public IList<FamilyParameter> GetParameters() => _parameters.ToList();

        public FamilyParameter get_Parameter(string name) => _parameters.FirstOrDefault(n => n.Definition.Name == name);

        public FamilyParameter get_Parameter(BuiltInParameter parameterId) => _parameters.FirstOrDefault(n => (n.Definition as InternalDefinition)?.BuiltInParameter == parameterId);

        public FamilyParameter get_Parameter(System.Guid guid) => _parameters.FirstOrDefault(n => n.IsShared && n.GUID == guid);

        public FamilyTypeSet Types
        {
            get
            {
                var set = new FamilyTypeSet();
                _types.ForEach(n => set.Insert(n));
                return set;
            }
        }

        public FamilyType CurrentType { get; set; }

        public void DeleteCurrentType()
        {
            if (_types.Count < 2) throw new Exceptions.InvalidOperationException("A family keeps at least one type.");
            _types.Remove(CurrentType);
            CurrentType = _types[0];
        }

        public void RenameCurrentType(string typeName) => CurrentType.Name = typeName;

        public void Set(FamilyParameter familyParameter, double value) => CurrentType.Values[familyParameter] = value;

        public void MakeInstance(FamilyParameter familyParameter) => familyParameter.IsInstance = true;

        public void RemoveParameter(FamilyParameter familyParameter) => _parameters.Remove(familyParameter);

        /// <summary>
        /// A name already used by another type is accepted here and gives a second type of that
        /// name, where Revit refuses it.
        /// </summary>
        public FamilyType NewType(string typeName)
        {
            var familyType = new FamilyType(typeName);
            _types.Add(familyType);
            return CurrentType = familyType;
        }

        public void Set(FamilyParameter familyParameter, int value) => CurrentType.Values[familyParameter] = value;

        public bool CanElementParameterBeAssociated(Parameter elementParameter) => !elementParameter.IsReadOnly;

        public FamilyParameter AddParameter(string parameterName, BuiltInParameterGroup parameterGroup, ParameterType parameterType, bool isInstance) =>
            Add(new InternalDefinition(parameterName) { ParameterGroup = parameterGroup, ParameterType = parameterType }, isInstance);

        /// <summary>
        /// The group is ignored here, and any spec other than yes/no, text, integer or length
        /// becomes Number. Revit keeps both the group and the spec it is given.
        /// </summary>
        public FamilyParameter AddParameter(string parameterName, ForgeTypeId groupTypeId, ForgeTypeId specTypeId, bool isInstance) =>
            Add(new InternalDefinition(parameterName) { ParameterType = GetParameterType(specTypeId) }, isInstance);

        /// <summary>
        /// The category is ignored here, so the parameter gets an Invalid type and is stored as
        /// text. Revit makes a family-type parameter of that category.
        /// </summary>
        public FamilyParameter AddParameter(string parameterName, ForgeTypeId groupTypeId, Category familyCategory, bool isInstance) =>
            Add(new InternalDefinition(parameterName), isInstance);

        public FamilyParameter AddParameter(ExternalDefinition familyDefinition, BuiltInParameterGroup parameterGroup, bool isInstance)
        {
            familyDefinition.ParameterGroup = parameterGroup;
            return Add(familyDefinition, isInstance);
        }

        public FamilyParameter ReplaceParameter(FamilyParameter currentParameter, string parameterName, BuiltInParameterGroup parameterGroup, bool isInstance) =>
            Replace(currentParameter, new InternalDefinition(parameterName), parameterGroup, isInstance);

        public FamilyParameter ReplaceParameter(FamilyParameter currentParameter, ExternalDefinition familyDefinition, BuiltInParameterGroup parameterGroup, bool isInstance) =>
            Replace(currentParameter, familyDefinition, parameterGroup, isInstance);

        public FamilyParameter GetAssociatedFamilyParameter(Parameter elementParameter) =>
            _associations.TryGetValue(elementParameter, out var familyParameter) ? familyParameter : null;

        public void AssociateElementParameterToFamilyParameter(Parameter elementParameter, FamilyParameter familyParameter)
        {
            if (familyParameter == null) _associations.Remove(elementParameter);
            else _associations[elementParameter] = familyParameter;
        }

        /// <summary>
        /// Any list is taken as the new order here, even one that drops or adds parameters. Revit
        /// needs exactly the family's current parameters.
        /// </summary>
        public void ReorderParameters(IList<FamilyParameter> parametersInNewOrder) => _parameters = parametersInNewOrder.ToList();

        /// <summary>
        /// The formula is stored as text, unchecked. Revit checks the formula and refuses one it
        /// cannot use.
        /// </summary>
        public void SetFormula(FamilyParameter familyParameter, string formula) => familyParameter.Formula = formula;

        private FamilyParameter Add(Definition definition, bool isInstance)
        {
            if (get_Parameter(definition.Name) != null)
                throw new Exceptions.InvalidOperationException("A parameter named " + definition.Name + " already exists.");
            var familyParameter = new FamilyParameter(definition, isInstance);
            _parameters.Add(familyParameter);
            return familyParameter;
        }

        private FamilyParameter Replace(FamilyParameter currentParameter, Definition definition, BuiltInParameterGroup parameterGroup, bool isInstance)
        {
            definition.ParameterGroup = parameterGroup;
            currentParameter.Definition = definition;
            currentParameter.IsInstance = isInstance;
            return currentParameter;
        }

        public void Set(FamilyParameter familyParameter, ElementId value) => CurrentType.Values[familyParameter] = value;

        private static ParameterType GetParameterType(ForgeTypeId specTypeId) =>
            specTypeId == SpecTypeId.Boolean.YesNo ? ParameterType.YesNo
            : specTypeId == SpecTypeId.String.Text ? ParameterType.Text
            : specTypeId == SpecTypeId.Int.Integer ? ParameterType.Integer
            : specTypeId == SpecTypeId.Length ? ParameterType.Length
            : ParameterType.Number;
    }
}
