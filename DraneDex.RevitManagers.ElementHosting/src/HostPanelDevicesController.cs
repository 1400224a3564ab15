/*
 * Places one device-set family instance for each electrical panel and each of its circuits in the
 * Revit document, and groups them with the panel's own instance into an assembly named after the
 * panel. The constructor reads the panel instance, makes the device family symbol ready, measures
 * the panel's solid geometry to get a base point and facing angle, and finds or creates the
 * assembly, in that order. Device instances are found through an owner-id parameter and cached per
 * electrical element. Surplus copies are deleted, and an instance is created only when none is
 * found. Static entry points refresh assembly membership and naming, and push device parameters
 * while the update lock is briefly released.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using DraneDex.Controllers;
using DraneDex.Controllers.Locker;
using DraneDex.Helpers.Common;
using DraneDex.Helpers.Revit;
using DraneDex.Helpers.Revit.Families;
using DraneDex.Helpers.Revit.SharedParameters;
using DraneDex.Model.Interfaces.Common;
using DraneDex.Model.Interfaces.Devices;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.RevitData;
using DraneDex.RevitData.Helpers;
using DraneDex.RevitManagers.Families.InstanceCreators;
using DraneDex.ServicePrograms.Logger;
using Exception = System.Exception;
using TransactionNames = DraneDex.Resources.Common.Revit.TransactionNames;

namespace DraneDex.RevitManagers.ElementHosting.Devices
{
    /// <summary>
    /// Built for one panel and holds that panel's geometry and cache; the static methods reach it
    /// through HostDevicesStaticData.HostControllerInstance.
    /// </summary>
    internal class HostPanelDevicesController
    {
        private readonly Document _document;
        private readonly IElectricalPanel _electricalPanel;
        /// <summary>
        /// Spacing step between neighbouring circuit device instances: 1 millimetre in Revit
        /// internal units.
        /// </summary>
        private readonly double _interval = global::RevitAPIVersions.Resolver.RevitVersionResolver.ConvertToInternalUnitsFromMillimeters(1);

        private AssemblyInstance _assembly;
        private FamilyInstance _panelFamilyInstance;
        /// <summary>
        /// Static so that the static CheckValidFamilySymbols can compare against it; it holds the
        /// symbol set by the most recently constructed controller.
        /// </summary>
        private static FamilySymbol _devicesFamilySymbol;
        /// <summary>
        /// Cache from each electrical element to its device instance, so repeat lookups skip the
        /// document search.
        /// </summary>
        private Dictionary<IElectrical, FamilyInstance> _elementsFamilyInstances;
        private Level _level;
        /// <summary>
        /// Base point for placement: mid-depth of the panel, raised half its height, or the bare
        /// location point when the panel has no usable solids.
        /// </summary>
        private XYZ _point0;
        /// <summary>
        /// Facing angle in radians, used to rotate new instances and to lay circuit offsets along
        /// the panel.
        /// </summary>
        private double _angle;
        private double _panelDepth;
        private double _panelHeight;
        private double _panelWidth;
        private bool _panelHasSolidGeometry;

        internal HostPanelDevicesController(IElectricalPanel electricalPanel)
        {
            _document = DocumentController.Document;
            _electricalPanel = electricalPanel;
            SetProperties();
        }

        /// <summary>
        /// Order matters: sizes and the assembly both read _panelFamilyInstance, and creating the
        /// assembly needs the panel's geometry already set. GetAssembly is called here to find or
        /// create the assembly up front; the Assembly property looks it up again later and caches
        /// it.
        /// </summary>
        private void SetProperties()
        {
            SetPanelFamilyInstance();
            SetDevicesFamilySymbol();
            SetPanelSizes();
            GetAssembly();
        }

        private Dictionary<IElectrical, FamilyInstance> ElementsFamilyInstances =>
            _elementsFamilyInstances ?? (_elementsFamilyInstances = new Dictionary<IElectrical, FamilyInstance>());

        private void SetPanelFamilyInstance()
        {
            // The panel's integer Id is the Revit element id of its family instance.
            ElementId elementId = new ElementId(_electricalPanel.Id);
            _panelFamilyInstance = (FamilyInstance)_document.GetElement(elementId);
            // A missing element fails here, with the panel id as the message, so no later step
            // runs on a null instance.
            if (_panelFamilyInstance == null) throw new NullReferenceException($"{_electricalPanel.Id}");
            _level = LevelHelper.GetLevel(_panelFamilyInstance);
        }

        private void SetDevicesFamilySymbol()
        {
            Family family = FamilyCreatingManager.GetDeviceInstancesSetFamily(_document);
            _devicesFamilySymbol = FamilyHelper.GetFirstFamilySymbol(family);
            // Revit cannot place an instance of an inactive symbol, so activation runs in its own
            // transaction before any creation.
            if (!_devicesFamilySymbol.IsActive)
                DocumentController.ExecuteTransaction(_devicesFamilySymbol.Activate, TransactionNames.Activate);
        }

        private void SetPanelSizes()
        {
            LocationPoint locationPoint = (LocationPoint)_panelFamilyInstance.Location;
            List<XYZ> points = GetPoints(_panelFamilyInstance);
            // Points come from symbol geometry, so the bounds below are in the family's own frame,
            // with only Z shifted by the location height.
            _panelHasSolidGeometry = points.Any();

            if (!_panelHasSolidGeometry)
            {
                _point0 = locationPoint.Point;
                _angle = 0;
            }
            else
            {
                XYZ pointMax = GetPointMax(points) + new XYZ(0, 0, locationPoint.Point.Z);
                XYZ pointMin = GetPointMin(points) + new XYZ(0, 0, locationPoint.Point.Z);

                // Chooses which side of the family origin the panel body lies on. With min Y -0.1
                // and max Y 0.5, |-0.1| < |0.5|, so the angle is the location rotation. With min Y
                // -0.6 and max Y 0.1, π is added, turning the facing around.
                bool pointMinNearToZeroPoint = Math.Abs(pointMin.Y) < Math.Abs(pointMax.Y);
                _angle = (pointMinNearToZeroPoint) ? locationPoint.Rotation : locationPoint.Rotation + Math.PI;

                XYZ middleFar2Point = (pointMax + pointMin) / 2;
                XYZ middleFar2PointOnFloor = new XYZ(middleFar2Point.X, middleFar2Point.Y, 0);
                // Horizontal distance from the family origin to the centre of the bounding box.
                double length = middleFar2PointOnFloor.GetLength();

                XYZ normal = new XYZ(-length * Math.Sin(_angle), length * Math.Cos(_angle), middleFar2PointOnFloor.Z);
                // Unit vector perpendicular to the facing direction (-sin, cos). When the length
                // is 0.01 or less, it is divided by 1 instead, so the vector stays about that
                // short and the base point stays near the location point.
                XYZ normalOneLength = (normal) / ((length > 0.01) ? length : 1);

                _panelDepth = Math.Abs(pointMax.Y - pointMin.Y);
                _panelWidth = Math.Abs(pointMax.X - pointMin.X);
                _panelHeight = Math.Abs(pointMax.Z - pointMin.Z);

                // Both branches give the Y midpoint of the box. For min -0.1 and max 0.5, depth is
                // 0.6, and either branch gives 0.2.
                double length012 = ((pointMinNearToZeroPoint) ? pointMin.Y + _panelDepth / 2 : pointMax.Y - _panelDepth / 2);

                XYZ point012 = locationPoint.Point + normalOneLength * length012;
                // Raised by half the panel height above the location height.
                _point0 = point012 + new XYZ(0, 0, _panelHeight / 2);
            }
        }

        private AssemblyInstance Assembly => _assembly ?? (_assembly = GetAssembly());

        private AssemblyInstance GetAssembly()
        {
            ElementId parameters = _panelFamilyInstance?.AssemblyInstanceId ?? ElementId.InvalidElementId;
            // A panel outside any assembly has InvalidElementId, for which GetElement returns
            // null, so a new assembly is created.
            return (AssemblyInstance)_document.GetElement(parameters) ?? CreateAssembly();
        }

        private AssemblyInstance CreateAssembly()
        {
            if (_electricalPanel == null) throw new NullReferenceException();
            AssemblyInstance assembly = null;

            DocumentController.ExecuteTransaction(() =>
                {
                    assembly = CreateAssembly(BuiltInCategory.OST_ElectricalEquipment);
                },
                TransactionNames.AssemblyCreate);
            // Renaming runs after the creating transaction has closed, so RenameAssembly can open
            // its own transaction.
            RenameAssembly(assembly);

            return assembly;
        }

        private AssemblyInstance CreateAssembly(BuiltInCategory builtInCategory)
        {
            ElementId idCategory = new ElementId(builtInCategory);
            // The sorting parameter is reset to 0 before grouping, and only when the panel has
            // that parameter.
            _panelFamilyInstance.get_Parameter(SytaDorSharedParameters.SortingParameter.Guid)?.Set(0);
            List<ElementId> idMembers = new List<ElementId> { _panelFamilyInstance.Id };
            // Electrical Equipment is given as the assembly's naming category.
            return AssemblyInstance.Create(_document, idMembers, idCategory);
        }

        internal static void RefreshAssembly(IElectricalPanel electricalPanel)
        {
            // All circuits of the panel are refreshed inside one AssemblyEdit transaction.
            DocumentController.ExecuteTransaction(() => RefreshAssemblyTransaction(electricalPanel), TransactionNames.AssemblyEdit);
        }

        private static void RefreshAssemblyTransaction(IElectricalPanel electricalPanel)
        {
            HostPanelDevicesController controller = HostDevicesStaticData.HostControllerInstance(electricalPanel);
            foreach (IElectricalCircuit element in electricalPanel.ChildElectricalCircuits)
            {
                // Passing true means only existing instances are used; none are created during a
                // refresh.
                var devicesFamilyInstance = controller.GetDevicesFamilyInstance(element, true);
                if (devicesFamilyInstance == null) continue;
                controller.CheckAssemblyContains(devicesFamilyInstance);
            }
            controller.RenameAssembly(controller.Assembly);
        }

        internal static void RenameAssembly(IElectricalPanel electricalPanel)
        {
            // Does nothing for panels that have no controller yet, so renaming never triggers
            // controller construction.
            if (!HostDevicesStaticData.HostControllerInstanceIsExists(electricalPanel)) return;
            HostPanelDevicesController controller = HostDevicesStaticData.HostControllerInstance(electricalPanel);
            controller.RenameAssembly(controller.Assembly);
        }

        private void RenameAssembly(AssemblyInstance assembly)
        {
            try
            {
                if (assembly == null) throw new NullReferenceException(nameof(assembly));
                if (!assembly.IsValidObject) throw new InvalidOperationException("assembly is not valid.");
                // Already-matching names are skipped. The check reads the instance Name, but the
                // write sets the type name.
                if (string.Equals(assembly.Name, _electricalPanel.Name)) return;

                // While the document is modifiable (a transaction is open) or read-only, a new
                // transaction cannot run here, so the rename is queued in HostDevicesStaticData.
                if (_document.IsModifiable || _document.IsReadOnly)
                {
                    HostDevicesStaticData.AddAssemblyInstanceToRename(assembly, _electricalPanel);
                }
                else
                {
                    DocumentController.ExecuteTransaction(() =>
                        {
                            assembly.AssemblyTypeName = _electricalPanel.Name;
                        },
                        TransactionNames.Rename);
                }
            }
            catch (Exception e)
            {
                // Failures, including the null and invalid checks above, are logged and not
                // rethrown.
                Logger.Error(e);
            }
        }

        private void AddAssemblyMember(ICollection<ElementId> ids)
        {
            // The whole batch is added at once when Revit accepts it; otherwise each id is tried
            // alone so that valid ids still get in.
            if (AssemblyInstance.AreElementsValidForAssembly(_document, ids, Assembly.Id))
                Assembly.AddMemberIds(ids);
            else
                AddMemberIdsOneByOne(ids);
        }

        private void AddMemberIdsOneByOne(ICollection<ElementId> ids)
        {
            foreach (var id in ids)
            {
                var ids2 = new List<ElementId> { id };

                // Ids that are already members, or that are invalid on their own, are skipped.
                if (!Assembly.GetMemberIds().Contains(id) &&
                    AssemblyInstance.AreElementsValidForAssembly(_document, ids2, Assembly.Id))
                    Assembly.AddMemberIds(ids2);
            }
        }

        public static void HostDevices(IElectricalPanel electricalPanel)
        {
            // The panel's own devices are hosted first, then each child circuit's.
            HostDevices(electricalPanel.Devices);
            foreach (var childElectricalCircuits in electricalPanel.ChildElectricalCircuits)
                HostDevices(childElectricalCircuits.Devices);
        }

        public static void HostDevices(IDeviceContainer deviceContainer)
        {
            // JSON conversion runs before the try block, so its exceptions reach the caller.
            SytaDorController.DeviceToJsonConverter.Convert(deviceContainer);

            try
            {
                if (!(deviceContainer.ReferenceElement is IElectrical electrical))
                    throw new InvalidCastException($"{deviceContainer.ReferenceElement} is not {nameof(IElectrical)}");
                // The current lock state is saved and the lock released so parameter updates go
                // through. The finally block restores the lock even when setting parameters fails.
                bool temp = UpdateInstanceLock.Locked;

                UpdateInstanceLock.Unlock();
                try
                {
                    HostDeviceInstanceParameters.SetDeviceParameters(electrical);
                }
                finally
                {
                    UpdateInstanceLock.SetLock(temp);
                }
            }
            catch (FileLoadException) { }
            catch (FileNotFoundException) { }
            catch (Exception exception)
            {
                Debug.WriteLine(exception);
                Logger.Error(exception);
            }
        }

        /// <summary>
        /// Lookup order: cache, then document search. Exactly one match is cached and returned.
        /// More than one is deleted before a fresh instance is made. None leads to creation unless
        /// nullIfNotExists is set, in which case null is returned, even after duplicates were
        /// deleted.
        /// </summary>
        internal FamilyInstance GetDevicesFamilyInstance(IElectrical electrical, bool nullIfNotExists = false)
        {
            if (ElementsFamilyInstances.ContainsKey(electrical))
            {
                return GetDevicesFamilyInstanceFromDictionary(electrical);
            }

            List<FamilyInstance> deviceFamilyInstances = GetDeviceInstancesSets(_document, electrical.Id);
            if (deviceFamilyInstances.Count == 1)
            {
                return GetDevicesFamilyInstance(electrical, deviceFamilyInstances);
            }

            if (deviceFamilyInstances.Count > 1) DeleteDuplicates(deviceFamilyInstances);
            if (nullIfNotExists) return null;

            // Creation runs under DeleteLock(true) for the whole transaction.
            using (new DeleteLock(true))
            {
                FamilyInstance familyInstance = null;
                DocumentController.ExecuteTransaction(() =>
                    {
                        familyInstance = CreateDevicesFamilyInstance(electrical);
                    },
                    TransactionNames.CreateFamilyInstance);
                return familyInstance;
            }
        }

        private FamilyInstance GetDevicesFamilyInstanceFromDictionary(IElectrical electrical)
        {
            FamilyInstance familyInstance = ElementsFamilyInstances[electrical];
            RefreshDevicesDesignations(familyInstance, electrical);
            return familyInstance;
        }

        /// <summary>
        /// Matches instances whose type has the device-set function code and whose Id_Owner equals
        /// the id as text. Matches of a different symbol are then deleted from the document.
        /// </summary>
        public static List<FamilyInstance> GetDeviceInstancesSets(Document document, int id)
        {
            List<FamilyInstance> deviceFamilyInstances = ElementCollector.GetFamilyInstances(document)
                .Where(n => n.Symbol.get_Parameter(SytaDorSharedParameters.Code_Function.Guid)?.AsString() ==
                    DraneDex.Resources.Common.Revit.CodeFunction.DeviceInstancesSet &&
                    n.get_Parameter(SytaDorSharedParameters.Id_Owner.Guid)?.AsString() == id.ToString())
                .ToList();
            CheckValidFamilySymbols(document, deviceFamilyInstances);
            return deviceFamilyInstances;
        }

        internal static void CheckValidFamilySymbols(Document document, List<FamilyInstance> familyInstances)
        {
            // i only advances when an instance is kept, because Remove shifts the next item into
            // slot i. Each removal is deleted in its own transaction.
            for (int i = 0; i < familyInstances.Count;)
            {
                FamilyInstance familyInstance = familyInstances[i];
                if (familyInstance.Symbol.Id == _devicesFamilySymbol?.Id)
                {
                    i++;
                    continue;
                }

                familyInstances.Remove(familyInstance);
                DocumentController.ExecuteTransaction(document, () =>
                    {
                        familyInstance.Document.Delete(familyInstance.Id);
                    },
                    TransactionNames.Delete);
            }
        }

        private FamilyInstance GetDevicesFamilyInstance(IElectrical electrical,
            List<FamilyInstance> deviceFamilyInstances)
        {
            FamilyInstance familyInstance = deviceFamilyInstances.First();
            // Add would throw on a duplicate key; the caller only gets here after ContainsKey
            // returned false.
            ElementsFamilyInstances.Add(electrical, familyInstance);
            RefreshDevicesDesignations(familyInstance, electrical);
            return familyInstance;
        }

        internal void CheckAssemblyContains(FamilyInstance familyInstance)
        {
            // Null or deleted instances are ignored.
            if (!(familyInstance?.IsValidObject ?? false)) return;

            // The instance's nested subcomponents are added to the assembly, not the instance
            // itself.
            ICollection<ElementId> subComponentIds = familyInstance.GetSubComponentIds();
            DocumentController.ExecuteTransaction(() => AddAssemblyMember(subComponentIds),
                TransactionNames.AssemblyEdit);
        }

        /// <summary>
        /// Circuits get a circuit designation and panels a panel designation, each in its own
        /// Refresh transaction; other element kinds are left unchanged.
        /// </summary>
        private static void RefreshDevicesDesignations(FamilyInstance familyInstance, IElement element)
        {
            if (element as IElectricalCircuit is IElectricalCircuit electricalCircuit)
            {
                DocumentController.ExecuteTransaction(
                    () => HostDeviceInstanceParameters.SetElectricalCircuitDesignation(familyInstance,
                        electricalCircuit), TransactionNames.Refresh);
                return;
            }

            if (element as IElectricalPanel is IElectricalPanel electricalPanel)
                DocumentController.ExecuteTransaction(() =>
                        HostDeviceInstanceParameters.SetElectricalPanelDesignation(familyInstance,
                            electricalPanel),
                    TransactionNames.Refresh);
        }


        private void DeleteDuplicates(List<FamilyInstance> deviceFamilyInstances)
        {
            DocumentController.ExecuteTransaction(() => DeleteTransaction(deviceFamilyInstances),
                TransactionNames.Delete);
        }

        private void DeleteTransaction(List<FamilyInstance> familyInstances)
        {
            // Only valid top-level instances are deleted; nested ones have a SuperComponent and
            // are not passed to Delete.
            List<ElementId> ids = familyInstances
                .Where(n => n.IsValidObject && n.SuperComponent == null)
                .Select(n => n.Id).ToList();
            _document.Delete(ids);
        }

        private FamilyInstance CreateDevicesFamilyInstance(IElectrical electrical)
        {
            XYZ pointFamilyInstance = GetXyzFamilyInstance(electrical);

            FamilyInstance familyInstance = _document.Create.NewFamilyInstance(pointFamilyInstance,
                _devicesFamilySymbol, this._level, StructuralType.NonStructural);
            // The rotation axis is vertical through the insertion point, so the instance turns in
            // place to the panel's facing angle.
            Line axisRotation = Line.CreateBound(pointFamilyInstance, pointFamilyInstance + new XYZ(0, 0, 1));
            familyInstance.Location.Rotate(axisRotation, _angle);
            HostDeviceInstanceParameters.SetParameters(familyInstance, electrical);
            return familyInstance;
        }

        private XYZ GetXyzFamilyInstance(IElectrical electrical)
        {
            switch (electrical)
            {
                case IElectricalCircuit electricalCircuit:
                    return GetXyzCircuit(electricalCircuit);
                case IElectricalPanel _:
                    // The panel's own device set sits at the base point, with Z made relative to
                    // the level elevation.
                    return _point0 - new XYZ(0, 0, _level.Elevation);
                default:
                    throw new ArgumentOutOfRangeException(electrical?.ToString());
            }
        }

        private XYZ GetXyzCircuit(IElectricalCircuit electricalCircuit)
        {
            // Circuits spread outward from the base point, odd numbers to one side and even to the
            // other. With C# truncating division, numbers 0, 1, 2, 3, 4 give offsets 0, -1, 1, -2,
            // 2.
            int number = electricalCircuit.CircuitNumber.LastInt(0);
            int sign = number % 2 == 0 ? 1 : -1;
            int off = sign * (number + 1) / 2;

            // Each offset step moves _interval along the facing direction (cos, sin of _angle).
            double x = _point0.X + off * _interval * Math.Cos(_angle);
            double y = _point0.Y + off * _interval * Math.Sin(_angle);
            double z = _point0.Z - _level.Elevation;

            return new XYZ(x, y, z);
        }

        private static List<XYZ> GetPoints(FamilyInstance panelFamilyInstance)
        {
            var options = new Options
            {
                DetailLevel = ViewDetailLevel.Fine,
                IncludeNonVisibleObjects = false,
            };
            Document document = panelFamilyInstance.Document;

            // Keeps solids with positive volume that have no graphics style or whose style
            // category is not one of three excluded category ids.
            List<Solid> solids = panelFamilyInstance.get_Geometry(options)
                .OfType<GeometryInstance>().SelectMany(n => n.GetSymbolGeometry().ToList())
                .OfType<Solid>()
                .Where(n => n.Volume > 0 && (n.GraphicsStyleId == ElementId.InvalidElementId ||
                    document.GetElement(n.GraphicsStyleId) is GraphicsStyle e &&
                    e.GraphicsStyleCategory?.Id.IntegerValue != -2000064 &&
                    e.GraphicsStyleCategory?.Id.IntegerValue != -2009516 &&
                    e.GraphicsStyleCategory?.Id.IntegerValue != -2009512)).ToList();

            if (!solids.Any())
            {
                Logger.Warn($"Panel Family Instance [{panelFamilyInstance.Id}] {panelFamilyInstance.Name} has not solid geometry.");
                return new List<XYZ>();
            }

            double maxVolume = solids.Max(n => n.Volume);

            // Drops solids at or below a thousandth of the largest volume. With a largest volume
            // of 2.0, anything up to 0.002 is discarded.
            List<Solid> solidsFiltered = solids.Where(n => n.Volume > maxVolume / 1000).ToList();
            // Tessellated edge points of the kept solids feed the bounding box in SetPanelSizes.
            List<XYZ> points = solidsFiltered.SelectMany(n => n.Edges.OfType<Edge>().SelectMany(e => e.Tessellate())).ToList();
            return points;
        }

        private static XYZ GetPointMax(List<XYZ> points)
        {
            // Maxima are taken per axis, so the result is a bounding-box corner that need not be
            // one of the points.
            double maxX = points.Max(n => n.X);
            double maxY = points.Max(n => n.Y);
            double maxZ = points.Max(n => n.Z);

            XYZ pointMax = new XYZ(maxX, maxY, maxZ);
            return pointMax;
        }

        private static XYZ GetPointMin(List<XYZ> points)
        {
            // Minima are taken per axis, giving the opposite bounding-box corner to GetPointMax.
            double minX = points.Min(n => n.X);
            double minY = points.Min(n => n.Y);
            double minZ = points.Min(n => n.Z);

            XYZ pointMin = new XYZ(minX, minY, minZ);
            return pointMin;
        }
    }
}
