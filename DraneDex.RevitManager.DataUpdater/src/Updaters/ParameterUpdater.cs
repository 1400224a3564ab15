/*
 * Writes one property value of a model element to a Revit element, either into a given Revit
 * parameter or, when none is given, into the same-named .NET property of the Revit element.
 * SetParameter reads the value by reflection and opens a transaction only when the document is not
 * already modifiable. It commits only if the write reported a change. The storage-type helpers
 * compare against the current value first and return false when nothing would change, so an
 * unchanged value leads to a rollback.
 */
#define DEBUG

using Autodesk.Revit.DB;
using DraneDex.Helpers.Common;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;
using RevitAPIVersions.Resolver;
using System.Reflection;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.RevitManager.DataUpdater.Updaters
{
    internal class ParameterUpdater
    {
        #region Fields

        private readonly IElement _element;
        private readonly Element _revitElement;

        #endregion

        #region Constructors

        internal ParameterUpdater(IElement element, Element revitElement)
        {
            _element = element;
            _revitElement = revitElement;
        }

        #endregion

        #region Methods

        internal void SetParameter(Parameter parameter, string propertyName, bool isInternalUnit)
        {
            // A missing property or a null value ends the call with nothing written; enum values
            // are turned into their int value so integer parameters can take them.
            var propertyInfo = _element.GetType().GetProperty(propertyName);
            var value = propertyInfo?.GetValue(_element);

            if (value == null)
                return;
            if (value.GetType().IsEnum)
                value = (int)value;

            var document = DocumentController.Document;

            // Inside an already active transaction, or for a read-only document, the value is
            // written without starting a new transaction.
            if (document.IsModifiable || document.IsReadOnly)
            {
                SetParameterValue(parameter, propertyName, value, isInternalUnit);
            }
            else
            {
                using (var transaction = new Transaction(document, Resources.Common.Revit.TransactionNames.ElectricalSystems))
                {
                    transaction.Start();

                    // A false result, whether from no change, an unsupported storage type or a
                    // caught exception, rolls the transaction back.
                    if (SetParameterValue(parameter, propertyName, value, isInternalUnit))
                        transaction.Commit();
                    else
                        transaction.RollBack();
                }
            }
        }

        private bool SetParameterValue(Parameter parameter, string propertyName, object value, bool isInternalUnit)
        {
            try
            {
                // Name is special-cased: a valid name goes into the family-and-type names
                // parameter, and true is returned even for an invalid name, so the transaction
                // still commits.
                if (propertyName == "Name")
                {
                    if (NamingUtils.IsValidName(_element.Name))
                        _revitElement.get_Parameter(BuiltInParameter.SYMBOL_FAMILY_AND_TYPE_NAMES_PARAM)?.Set(_element.Name);

                    return true;
                }

                if (parameter != null)
                    return SetParameterValueStorageType(value, parameter, isInternalUnit);

                var revitProperty = _revitElement.GetType().GetProperty(propertyName);

                if (revitProperty == null)
                    return false;

                var revitValue = revitProperty.GetValue(_revitElement);

                // When no parameter is given, the same-named Revit property is used. A null
                // current value is compared without throwing.
                if (object.Equals(revitValue, value))
                    return false;

                _revitElement.GetType().GetProperty(propertyName)?.SetValue(_revitElement, value);

                return true;
            }
            catch
            {
                // Any exception, including a failed cast or a rejected Set, is reported as false
                // instead of propagating.
                return false;
            }
        }

        private static bool SetParameterValueStorageType(object value, Parameter parameter, bool isInternalUnit)
        {
            switch (parameter.StorageType)
            {
                case StorageType.Double:
                    return SetParameterValueDouble(value, parameter, isInternalUnit);
                case StorageType.ElementId:
                    return SetParameterValueElementId(value, parameter);
                case StorageType.Integer:
                    return SetParameterValueInteger(value, parameter);
                case StorageType.String:
                    return SetParameterValueString(value, parameter);
                case StorageType.None:
                    return false;
                default:
                    return false;
            }
        }

        private static bool SetParameterValueDouble(object value, Parameter parameter, bool isInternalUnit)
        {
            // The value must be a boxed double; any other boxed type fails the cast, and
            // SetParameterValue catches the exception.
            if (parameter.AsDouble().Equals((double)value))
                return false;

            var dValue = (double)value;

            // With isInternalUnit the value is stored as it is; otherwise it is first converted to
            // internal units for this parameter.
            if (isInternalUnit)
            {
                return parameter.Set(dValue);
            }

            var convValue = RevitVersionResolver.ConvertToInternalUnits(dValue, parameter);

            return parameter.Set(convValue);
        }

        private static bool SetParameterValueElementId(object value, Parameter parameter)
        {
            // Only a model element can set an ElementId parameter; its numeric Id is wrapped in an
            // ElementId, and Set runs only when that id differs from the current one.
            if (!(value is IElement element))
                return false;

            var id = element.Id;

            return parameter.AsElementId().Compare(new ElementId(id)) != 0 && parameter.Set(new ElementId(id));
        }

        private static bool SetParameterValueString(object value, Parameter parameter)
        {
            // Compares the stored string with value.ToString(); a null stored string differs from
            // any string, so Set is called.
            return !string.Equals(parameter.AsString(), value.ToString()) && parameter.Set(value.ToString());
        }

        private static bool SetParameterValueInteger(object value, Parameter parameter)
        {
            // Bools map to 1 or 0, ints pass through, and anything else becomes 0; for example,
            // true gives 1, and a stored 1 then skips Set.
            var intValue = GetIntValue(value);

            return parameter.AsInteger() != intValue && parameter.Set(intValue);
        }

        private static int GetIntValue(object obj)
        {
            switch (obj)
            {
                case bool value:
                    return value ? 1 : 0;
                case int i:
                    return i;
                default:
                    return 0;
            }
        }

        #endregion
    }
}
