/*
 * Keeps lists of the host model's rooms and spaces and of those in one chosen linked model, and
 * builds new rooms or spaces in the host from the linked ones. Assigning LinkDocumentDefinition
 * caches the link instance, its document and its origin, then loads the link's rooms and spaces;
 * this must happen before any copy or convert call, because those read LinkRooms or LinkSpaces.
 * Every copy or convert method runs CreateSpacialElements with a source kind and a target kind
 * inside one transaction. That transaction turns on room bounding for the link, adds any missing
 * levels, maps each link element to a host level by elevation and creates the elements. Each
 * refresh raises PropertyChanged so bound views reload the lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using DraneDex.Helpers.Common.Annotations;
using DraneDex.Helpers.Common.Comparer;
using DraneDex.Helpers.Revit;
using DraneDex.Model.Interfaces.Common;
using DraneDex.RevitData.Elements;
using DraneDex.ServicePrograms.Logger;
using RevitAPIVersions.Resolver;
using Res = DraneDex.Resources.Common.UserInterface.DialogTitles;
using Resource = DraneDex.Resources.Common.UserInterface.DialogTexts;
using TransactionNames = DraneDex.Resources.Common.Revit.TransactionNames;

namespace DraneDex.RevitData.Building
{
    public partial class LinkSpatialController : INotifyPropertyChanged
    {
        /// <summary>
        /// Revit stores elevations in feet, so 0.01 is about 3 mm; CreateNewLevels and
        /// GetIdLinkElementLevel both use it, so a host level that stops a new level from being
        /// made will also match the link elements on it.
        /// </summary>
        private const double LevelComparerToleranceInFeet = 0.01;
        private LinkDocumentDefinition _linkDocumentDefinition;
        private RevitLinkInstance _revitLinkInstance;
        private Document _linkDocument;
        private XYZ _linkDocumentOrigin;

        /// <summary>
        /// Reads the host rooms and spaces at once, so DocumentController.Document must already be
        /// set when the controller is built.
        /// </summary>
        public LinkSpatialController()
        {
            RefreshDocumentSpatialElements();
        }

        public ILinkDocumentDefinition LinkDocumentDefinition
        {
            set
            {
                // The setter accepts only the concrete LinkDocumentDefinition, because the Revit
                // link instance is read from it.
                if (value == null) throw new NullReferenceException(nameof(value));
                _linkDocumentDefinition = value as LinkDocumentDefinition ??
                                          throw new InvalidCastException("value is not a LinkDocumentDefinition");
                _revitLinkInstance = _linkDocumentDefinition.RevitLinkInstance;
                _linkDocument = _revitLinkInstance.GetLinkDocument();
                // The link's total transform origin is cached, with the zero point used if it is
                // null.
                _linkDocumentOrigin = _revitLinkInstance.GetTotalTransform().Origin ?? new XYZ(0.0, 0.0, 0.0);
                RefreshLinkSpatialElements();
            }
        }

        private void RefreshDocumentSpatialElements()
        {
            Rooms = ElementCollector.GetRooms(DocumentController.Document);
            Spaces = ElementCollector.GetSpaces(DocumentController.Document);
            OnPropertyChanged(nameof(Rooms));
            OnPropertyChanged(nameof(Spaces));
        }

        private void RefreshLinkSpatialElements()
        {
            // The true argument is passed for the link document only; the host collection in
            // RefreshDocumentSpatialElements omits it.
            LinkRooms = ElementCollector.GetRooms(_linkDocument, true);
            LinkSpaces = ElementCollector.GetSpaces(_linkDocument, true);
            OnPropertyChanged(nameof(LinkRooms));
            OnPropertyChanged(nameof(LinkSpaces));
        }

        public IList<Room> Rooms { get; set; }
        public IList<Room> LinkRooms { get; set; }
        public IList<Space> Spaces { get; set; }
        public IList<Space> LinkSpaces { get; set; }

        public static List<ILinkDocumentDefinition> GetLinkDocumentDefinitions()
        {
            // Wraps every link instance of the host in a definition so the UI can list them and
            // hand one back to the LinkDocumentDefinition setter.
            return ElementCollector.GetRevitLinkInstances(DocumentController.Document)
                .Select(n => new LinkDocumentDefinition(n))
                .OfType<ILinkDocumentDefinition>().ToList();
        }

        public static void OpenManageLinks()
        {
            // PostCommand only queues the Manage Links command, and Revit runs it after the
            // current API call returns.
            DocumentController.UIDocument.Application.PostCommand(
                RevitCommandId.LookupPostableCommandId(Autodesk.Revit.UI.PostableCommand.ManageLinks));
        }

        /// <summary>
        /// All rooms of the linked document, the location of which was not previously deleted.
        /// </summary>
        public bool LinkRoomsExist()
        {
            // Counts only elements that are still valid and have a location, so unplaced or
            // deleted link rooms make this false; it is also false when no link was assigned.
            return LinkRooms?.Where(n => n?.IsValidObject ?? false).Any(n => n.Location != null) ??
                   false;
        }

        /// <summary>
        /// All spaces of the linked document, the location of which was not previously deleted.
        /// </summary>
        public bool LinkSpacesExist()
        {
            return LinkSpaces?.Where(n => n?.IsValidObject ?? false).Any(n => n.Location != null) ??
                   false;
        }

        public bool RoomsExist()
        {
            // Host lists are not filtered, so unplaced host rooms still count here.
            return Rooms?.Any() ?? false;
        }

        public bool SpacesExist()
        {
            return Spaces?.Any() ?? false;
        }

        public void CopyRoomsFromLink()
        {
            CreateSpacialElements(SpatialElementType.Room, SpatialElementType.Room);
        }

        public void CopySpacesFromLink()
        {
            CreateSpacialElements(SpatialElementType.Space, SpatialElementType.Space);
        }

        public void ConvertRoomsToSpaces()
        {
            CreateSpacialElements(SpatialElementType.Room, SpatialElementType.Space);
        }

        public void ConvertSpacesToRooms()
        {
            CreateSpacialElements(SpatialElementType.Space, SpatialElementType.Room);
        }

        public void DeleteAllRooms()
        {
            DeleteAll(SpatialElementType.Room);
        }

        public void DeleteAllSpaces()
        {
            DeleteAll(SpatialElementType.Space);
        }

        #region private methods
        /// <summary>
        /// The source kind selects LinkRooms or LinkSpaces and the target kind selects NewRoom or
        /// NewSpace, so equal kinds copy and different kinds convert.
        /// </summary>
        private void CreateSpacialElements(SpatialElementType linkSpatialElementType,
            SpatialElementType targetSpatialElementType)
        {
            try
            {
                DocumentController.ExecuteTransaction(() =>
                {
                    // Makes the linked walls room-bounding, so rooms and spaces placed in the host
                    // take their boundaries from the link's walls.
                    SetWallRoomBoundingOn();

                    var levels = ElementCollector.GetLevels(DocumentController.Document);
                    var newLevels = CreateNewLevels(linkSpatialElementType, levels);
                    // New levels are appended before the level map is built, so link elements on
                    // newly created levels find a host level.
                    levels.AddRange(newLevels); // For this new levels must be used
                    var linkSpatialElements = GetLinkSpatialElements(linkSpatialElementType);
                    var idLinkElementLevel = GetIdLinkElementLevel(linkSpatialElements, levels, _linkDocumentOrigin.Z);
                    // The lazy Select runs only when Count() enumerates it, so each link element
                    // is processed right here, inside the transaction.
                    var successCount = linkSpatialElements.Select(n =>
                        CreateSpatialElement(targetSpatialElementType, n, idLinkElementLevel)).Count(n => n != null);

                    // The host lists are reloaded inside the transaction so bound views show the
                    // new elements.
                    RefreshDocumentSpatialElements();

                    MessageBox.Show($"{Resource.InfoSpatialElementsCreated}: {successCount}");
                }, TransactionNames.Copy);
            }
            catch (Exception ex)
            {
                // Failures are only logged and never rethrown, so the caller and the user get no
                // error message.
                Logger.Error(ex);
            }
        }
        private void SetWallRoomBoundingOn()
        {
            // RevitLinkType
            var linkType = (RevitLinkType)DocumentController.Document.GetElement(_revitLinkInstance.GetTypeId());

            // Set Wall Room Bounding // BuiltInParameter.WALL_ATTR_ROOM_BOUNDING = -1001007
            linkType.get_Parameter(BuiltInParameter.WALL_ATTR_ROOM_BOUNDING).Set(1);
        }
        private List<Level> CreateNewLevels(SpatialElementType spatialElementType, IList<Level> levels)
        {
            // Host names are captured before any level is created, so names given to new levels in
            // this run are not in this list.
            var elevations = levels.Select(n => n.Elevation).ToList();
            var names = levels.Select(n => n.Name).ToList();

            var linkLevels = GetLevelsOfSpatialElement(_linkDocument, spatialElementType);
            var levelNameElevations = new Dictionary<string, double>();
            var newLevels = new List<Level>();

            foreach (var linkLevel in linkLevels)
            {
                var linkLevelElevation = linkLevel.Elevation + _linkDocumentOrigin.Z;
                // A link level counts as missing only when no host elevation lies within 0.01 ft
                // of it.
                if (!elevations.Contains(linkLevelElevation, new DoubleComparer(LevelComparerToleranceInFeet)))
                {
                    // Dictionary.Add throws if two missing link levels share a name, and the catch
                    // in CreateSpacialElements then logs that exception.
                    levelNameElevations.Add(linkLevel.Name, linkLevelElevation);
                }
            }

            // Nothing is created when no level is missing or the user does not choose Yes. The
            // prompt lists each level as name plus signed millimetres: a negative value keeps its
            // own minus sign and zero or positive values get "+".
            if (!levelNameElevations.Any() ||
                MessageBox.Show(
                    Resource.QuestionCreateLevelsForSpacialElements + "\n" +
                    string.Join("\n",
                        levelNameElevations.Select(n =>
                            $"{n.Key} ({(n.Value < 0 ? string.Empty : "+")}{RevitVersionResolver.ConvertFromInternalUnitsToMillimeters(n.Value)})")),
                    Res.Warning, MessageBoxButton.YesNo,
                    MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return newLevels;
            }

            foreach (var levelNameElevation in levelNameElevations)
            {
                // The level is made at the link elevation moved by the link origin offset.
                var newLevel = Level.Create(DocumentController.Document, levelNameElevation.Value);
                // A host level that already carries this name keeps it, and the new level then
                // keeps the name Revit gives it.
                if (!names.Contains(levelNameElevation.Key))
                {
                    newLevel.Name = levelNameElevation.Key;
                }

                newLevels.Add(newLevel);
            }

            return newLevels;
        }
        private List<Level> GetLevelsOfSpatialElement(Document linkDocument,
            SpatialElementType spatialElementType)
        {
            // Level ids are made distinct before lookup, so a level shared by many link elements
            // is returned once; ids that do not resolve to a Level are dropped.
            var linkSpatialElements = GetLinkSpatialElements(spatialElementType);
            return linkSpatialElements
                .Select(n => n.LevelId).Distinct()
                .Select(n => linkDocument.GetElement(n) as Level)
                .Where(n => n != null).ToList();
        }
        private List<SpatialElement> GetLinkSpatialElements(SpatialElementType spatialElementType)
        {
            switch (spatialElementType)
            {
                case SpatialElementType.Room:
                    // Throws if LinkDocumentDefinition was never assigned, because LinkRooms is
                    // then null.
                    return LinkRooms.Select(n => (SpatialElement)n).Where(n => n != null).ToList();
                case SpatialElementType.Space:
                    return LinkSpaces.Select(n => (SpatialElement)n).Where(n => n != null).ToList();
                default:
                    return new List<SpatialElement>();
            }
        }
        /// <summary>
        /// Maps each link element id to the first host level whose elevation is within tolerance of
        /// the link level's elevation moved by the link origin offset. For example, a link level at
        /// 10.005 ft matches a host level at 10.0 ft because the difference 0.005 is below 0.01.
        /// Elements with no level or no match are left out.
        /// </summary>
        private static IDictionary<ElementId, Level> GetIdLinkElementLevel(
            IEnumerable<SpatialElement> linkSpatialElements, IList<Level> levels, double linkOffsetZ)
        {
            var dict = new Dictionary<ElementId, Level>();

            foreach (var element in linkSpatialElements)
            {
                var linkLevel = element.Level;
                if (linkLevel == null) continue;

                var level = levels.FirstOrDefault(n => Math.Abs(n.Elevation - linkLevel.Elevation - linkOffsetZ) < LevelComparerToleranceInFeet);

                if (level == null) continue;
                // Element ids are unique within the link document, so Add does not meet a
                // duplicate key here.
                dict.Add(element.Id, level);
            }

            return dict;
        }
        /// <summary>
        /// A value is copied only when both parameters share a storage type and the target is
        /// writable; otherwise the target is left unchanged without any error.
        /// </summary>
        public static void SetParameterValue(Parameter targetParameter, Parameter sourceParameter)
        {
            var storageType = sourceParameter.StorageType;
            if (targetParameter.StorageType != storageType || targetParameter.IsReadOnly) return;

            switch (storageType)
            {
                // Parameters that hold no value have nothing to copy.
                case StorageType.None:
                    break;
                case StorageType.Integer:
                    targetParameter.Set(sourceParameter.AsInteger());
                    break;
                case StorageType.Double:
                    targetParameter.Set(sourceParameter.AsDouble());
                    break;
                case StorageType.String:
                    targetParameter.Set(sourceParameter.AsString());
                    break;
                case StorageType.ElementId:
                    targetParameter.Set(sourceParameter.AsElementId());
                    break;
            }
        }

        /// <summary>
        /// Returns null for any kind other than Room or Space, so the caller has to handle that
        /// result.
        /// </summary>
        private SpatialElement CreateSpatialElement(SpatialElementType targetSpatialElementType, Level level, UV pointUV)
        {
            switch (targetSpatialElementType)
            {
                case SpatialElementType.Room:
                    return DocumentController.Document.Create.NewRoom(level, pointUV);
                case SpatialElementType.Space:
                    return DocumentController.Document.Create.NewSpace(level, pointUV);
                default:
                    return null;
            }
        }

        private void DeleteAll(SpatialElementType spatialElementType)
        {
            try
            {
                // The user is asked before the transaction opens, so saying No leaves the model
                // untouched.
                if (!GetDeleteConfirmation(spatialElementType)) return;

                DocumentController.ExecuteTransaction(() =>
                {
                    // Ids come from the cached Rooms or Spaces lists, so these must reflect the
                    // model, which is why every change ends with RefreshDocumentSpatialElements.
                    var spatialElementIds = GetSpatialElementIds(spatialElementType);
                    DocumentController.Document.Delete(spatialElementIds);

                    // After the delete the host lists are reloaded, so RoomsExist and SpacesExist
                    // report the new state.
                    RefreshDocumentSpatialElements();
                }, TransactionNames.Delete);
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }
        private static bool GetDeleteConfirmation(SpatialElementType spatialElementType)
        {
            switch (spatialElementType)
            {
                case SpatialElementType.Space:
                    return MessageBox.Show(Resource.QuestionDeleteAllSpaces, Res.Warning, MessageBoxButton.YesNo,
                               MessageBoxImage.Question) == MessageBoxResult.Yes;
                // Any kind other than Space gets the rooms question.
                default:
                    return MessageBox.Show(Resource.QuestionDeleteAllRooms, Res.Warning, MessageBoxButton.YesNo,
                               MessageBoxImage.Question) == MessageBoxResult.Yes;
            }
        }
        private List<ElementId> GetSpatialElementIds(SpatialElementType spatialElementType)
        {
            switch (spatialElementType)
            {
                case SpatialElementType.Room:
                    return Rooms.Select(n => n.Id).ToList();
                case SpatialElementType.Space:
                    return Spaces.Select(n => n.Id).ToList();
                default:
                    // Only Room and Space have lists here, so any other kind throws; DeleteAll
                    // catches that exception and logs it.
                    throw new ArgumentOutOfRangeException(nameof(spatialElementType), spatialElementType,
                        new ArgumentOutOfRangeException().Message);
            }
        }
        #endregion

        #region INotify

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The argument holds the name of the list that changed, and
            // RefreshDocumentSpatialElements and RefreshLinkSpatialElements call this once per
            // list.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
