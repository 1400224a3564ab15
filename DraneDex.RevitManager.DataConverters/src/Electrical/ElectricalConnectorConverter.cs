/*
 * Turns a Revit family-instance connector into a model ElectricalConnector. For Revit before 2017
 * the data comes from the ConnectorElement in the family document; from 2017 it comes from
 * MEPFamilyConnectorInfo. On both paths the system type decides the result. PowerBalanced,
 * PowerUnBalanced, Controls and Communication give an ElectricalPowerConnector with poles, power
 * factor, load classification and apparent loads. Any other type gives a plain connector that
 * carries only its type. The connector origin is set as the point last.
 */
using System;
using Autodesk.Revit.DB;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Elements.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitData;
using DraneDex.ServicePrograms.Logger;
using Autodesk.Revit.DB.Electrical;
using DraneDex.Helpers.Revit.ElementConverters;
using Enums = DraneDex.Model.Interfaces.Electrical.Enums;

namespace DraneDex.RevitManager.DataConverters.Electrical
{
    internal class ElectricalConnectorConverter
    {
        public static ElectricalConnector GetElectricalConnector( FamilyInstance familyInstance, Connector connector )
        {
            // The version number is read from the application that owns the connector's document;
            // with "2016" as an example, FirstInt gives 2016, and since that is below 2017 the
            // family-document path is used.
            string revitVersion = connector.Owner.Document.Application.VersionNumber;

            var electricalConnector =
                revitVersion.FirstInt() < 2017
                    ? GetElectricalConnectorFromConnectorElement( familyInstance, connector )
                    : GetElectricalPowerConnector( connector );

            // A null means no connector element or connector info was found, so no point is set
            // and the caller gets null.
            if( electricalConnector == null ) return null;

            electricalConnector.Point = PointConverter.CreatePoint( connector.Origin );

            return electricalConnector;
        }

        private static ElectricalConnector GetElectricalConnectorFromConnectorElement( FamilyInstance familyInstance, Connector connector )
        {
            var familyDocument = FamilyDocuments.GetFamilyDocument( familyInstance );

            var connectorElement = GetConnectorElement( connector, familyDocument );

            return connectorElement != null ? CreateElectricalConnector( familyInstance, connectorElement ) : null;
        }

        private static ElectricalConnector GetElectricalPowerConnector( Connector connector )
        {
            // The as-cast gives null when the info is not MEPFamilyConnectorInfo; the ?. also
            // gives null for a null connector.
            var lstConnectorInfo = connector?.GetMEPConnectorInfo() as MEPFamilyConnectorInfo;

            return lstConnectorInfo != null ? CreateElectricalConnector( lstConnectorInfo ) : null;
        }

        /// <summary>
        /// Any exception while looking up the connector element is logged and turned into null, so
        /// the conversion goes on without this connector.
        /// </summary>
        private static ConnectorElement GetConnectorElement( Connector connector, Document familyDocument )
        {
            try {
                if( familyDocument == null ) return null;

                var connectorElement = connector != null ? ConnectorHelper.GetConnectorElement( connector, familyDocument ) : null;

                return connectorElement;
            }
            catch( Exception e ) {
                Logger.Error( e );
                return null;
            }
        }

        public static ElectricalConnector CreateElectricalConnector( FamilyInstance familyInstance, ConnectorElement connectorElement )
        {
            // The Revit system classification is cast by number to SytaDorElectricalSystemType, so
            // the enum values must match Revit's numbering.
            var systemType = (SytaDorElectricalSystemType) connectorElement.SystemClassification;

            switch( systemType ) {
                case SytaDorElectricalSystemType.PowerBalanced:
                case SytaDorElectricalSystemType.PowerUnBalanced:
                case SytaDorElectricalSystemType.Controls:
                case SytaDorElectricalSystemType.Communication:
                    return CreatePowerConnector( familyInstance, connectorElement, systemType );

                default:
                    return CreateConnector( systemType );
            }
        }

        public static ElectricalConnector CreateElectricalConnector( MEPFamilyConnectorInfo connectorInfo )
        {
            var systemType = (SytaDorElectricalSystemType) connectorInfo.GetIntegerValue( BuiltInParameter.RBS_ELEC_CIRCUIT_TYPE );

            switch( systemType ) {
                case SytaDorElectricalSystemType.PowerBalanced:
                case SytaDorElectricalSystemType.PowerUnBalanced:
                case SytaDorElectricalSystemType.Controls:
                case SytaDorElectricalSystemType.Communication:
                    return CreatePowerConnector( connectorInfo, systemType );

                default:
                    return CreateConnector( systemType );
            }
        }

        internal static ElectricalConnector CreateConnector( SytaDorElectricalSystemType systemType )
        {
            var electricalConnector     = ElectricalElementCreator.CreateElectricalConnector();
            electricalConnector.SystemType = systemType;

            return electricalConnector;
        }

        internal static ElectricalPowerConnector CreatePowerConnector( FamilyInstance familyInstance, ConnectorElement connectorElement, SytaDorElectricalSystemType systemType )
        {
            var electricalPowerConnector = ElectricalElementCreator.CreateElectricalPowerConnector();

            // With no connector element, the new power connector is returned with its default
            // values.
            if( connectorElement == null ) return electricalPowerConnector;

            electricalPowerConnector.SystemType       = systemType;
            electricalPowerConnector.NumberOfPoles    = connectorElement.GetValueAsInteger( familyInstance, BuiltInParameter.RBS_ELEC_NUMBER_OF_POLES );
            // A missing power-factor parameter gives 1; a missing load classification id, on the
            // next line, gives -1.
            electricalPowerConnector.PowerFactor      = connectorElement.GetConnectorElementParameter( familyInstance, BuiltInParameter.RBS_ELEC_POWER_FACTOR )?.AsDouble() ?? 1;
            electricalPowerConnector.IdLoadClassification    = connectorElement?.GetConnectorElementParameter( familyInstance, BuiltInParameter.RBS_ELEC_LOAD_CLASSIFICATION_PARAM )?.AsElementId()?.IntegerValue ?? -1;
            electricalPowerConnector.IsPrimary        = connectorElement.IsPrimary;

            // A balanced connector stores one total apparent load. Otherwise loads are stored per
            // phase, up to the pole count: with 2 poles, phases A and B are read and LoadApparent3
            // is left as it was.
            if( electricalPowerConnector.SystemType == Enums.SytaDorElectricalSystemType.PowerBalanced ) {
                electricalPowerConnector.LoadApparent = connectorElement.GetVoltAmperesFromInternal( familyInstance, BuiltInParameter.RBS_ELEC_APPARENT_LOAD );
            }
            else {
                electricalPowerConnector.LoadApparent1 = connectorElement.GetVoltAmperesFromInternal( familyInstance, BuiltInParameter.RBS_ELEC_APPARENT_LOAD_PHASE_A );
                if( electricalPowerConnector.NumberOfPoles > 1 )
                    electricalPowerConnector.LoadApparent2 = connectorElement.GetVoltAmperesFromInternal( familyInstance, BuiltInParameter.RBS_ELEC_APPARENT_LOAD_PHASE_B );
                if( electricalPowerConnector.NumberOfPoles > 2 )
                    electricalPowerConnector.LoadApparent3 = connectorElement.GetVoltAmperesFromInternal( familyInstance, BuiltInParameter.RBS_ELEC_APPARENT_LOAD_PHASE_C );
            }

            return electricalPowerConnector;
        }

        internal static ElectricalPowerConnector CreatePowerConnector( MEPFamilyConnectorInfo connectorInfo, SytaDorElectricalSystemType systemType )
        {
            var electricalPowerConnector = ElectricalElementCreator.CreateElectricalPowerConnector();

            if( connectorInfo == null ) return electricalPowerConnector;
            // SystemType is read again from the same circuit-type parameter the caller used to
            // pick this method.
            electricalPowerConnector.SystemType = (SytaDorElectricalSystemType)connectorInfo.GetIntegerValue( BuiltInParameter.RBS_ELEC_CIRCUIT_TYPE );
            electricalPowerConnector.NumberOfPoles = connectorInfo.GetIntegerValue( BuiltInParameter.RBS_ELEC_NUMBER_OF_POLES );

            // The power factor is read as a generic parameter value; anything that is not a
            // DoubleParameterValue gives 1.
            var parameterValue = connectorInfo.GetConnectorParameterValue( new ElementId( BuiltInParameter.RBS_ELEC_POWER_FACTOR ) );
            electricalPowerConnector.PowerFactor = ( parameterValue as DoubleParameterValue )?.Value ?? 1;
            electricalPowerConnector.IdLoadClassification = connectorInfo.GetElementIdValue( BuiltInParameter.RBS_ELEC_LOAD_CLASSIFICATION_PARAM )?.IntegerValue ?? -1;
            electricalPowerConnector.IsPrimary = connectorInfo.IsPrimary;

            if( electricalPowerConnector.SystemType == Enums.SytaDorElectricalSystemType.PowerBalanced ) {
                electricalPowerConnector.LoadApparent = connectorInfo.GetVoltAmperesFromInternal( BuiltInParameter.RBS_ELEC_APPARENT_LOAD );
            }
            else {
                // Per-phase loads follow the same pole rule as the ConnectorElement version: 1
                // pole reads only phase A, 3 poles read A, B and C.
                electricalPowerConnector.LoadApparent1 = connectorInfo.GetVoltAmperesFromInternal( BuiltInParameter.RBS_ELEC_APPARENT_LOAD_PHASE_A );
                if( electricalPowerConnector.NumberOfPoles > 1 )
                    electricalPowerConnector.LoadApparent2 = connectorInfo.GetVoltAmperesFromInternal( BuiltInParameter.RBS_ELEC_APPARENT_LOAD_PHASE_B );
                if( electricalPowerConnector.NumberOfPoles > 2 )
                    electricalPowerConnector.LoadApparent3 = connectorInfo.GetVoltAmperesFromInternal( BuiltInParameter.RBS_ELEC_APPARENT_LOAD_PHASE_C );
            }

            return electricalPowerConnector;
        }
    }
}
