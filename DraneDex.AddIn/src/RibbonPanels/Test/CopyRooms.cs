/*
 * Copies the levels and rooms of the first linked model into the host document. Each linked level
 * is matched to a host level at the same elevation, or a new one is created. It then gets the
 * linked name and building-story flag and is recorded in a map keyed by the linked level id. Rooms
 * from the link are then placed on the mapped host levels at their location points, with the
 * linked name and number, all inside one transaction. With no link the command is logged as
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using DraneDex.Helpers.Revit.UI.Ribbon.Definitions;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.AddIn.RibbonPanels.Test
{
    [Transaction(TransactionMode.Manual)]
    internal class CopyRooms : IDefinitionExternalCommand
    {
        public ExternalCommandDefinition Definition => new ExternalCommandDefinition(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                Logger.LogMethodStart(GetType().Name);

                UIApplication uiApp = commandData.Application;
                UIDocument uiDoc = uiApp.ActiveUIDocument;
                Document document = uiDoc.Document;

                var linkedInstances = new FilteredElementCollector(document)
                        .OfCategory(BuiltInCategory.OST_RvtLinks)
                        .WhereElementIsNotElementType()
                        .Select(n => (RevitLinkInstance)n).ToList();

                if (linkedInstances.Any())
                {
                    // Only the first link instance is used, so when several links exist the rest
                    // are ignored.
                    RevitLinkInstance linkedInstance = linkedInstances.FirstOrDefault();
                    Document linkDoc = linkedInstance?.GetLinkDocument();
                    // Maps each linked level id to the host level chosen or created for it, so
                    // each room can later be placed by its linked LevelId.
                    var levelsMap = new Dictionary<ElementId, Level>();
                    var levelsLink = new FilteredElementCollector(linkDoc)
                        .OfCategory(BuiltInCategory.OST_Levels)
                        .WhereElementIsNotElementType()
                        .Select(n => (Level)n).ToList();

                    // Host levels are read once before the transaction, so levels created in the
                    // loop below are not in this list.
                    var levels = new FilteredElementCollector(document)
                        .OfCategory(BuiltInCategory.OST_Levels)
                        .WhereElementIsNotElementType()
                        .Select(n => (Level)n).ToList();

                    Transform linkTransform = linkedInstance.GetTotalTransform();

                    using (Transaction transaction = new Transaction(document, "Copy Rooms"))
                    {
                        transaction.Start();

                        foreach (Level levelLink in levelsLink)
                        {
                            // Elevations are in feet, the linked one moved by the link's offset,
                            // and match when they differ by less than 0.001. For example, 9.8425
                            // and 9.8430 differ by 0.0005 and count as the same level. A matched
                            // level keeps its name when another host level has the linked name.
                            // With no match, a new level is created at the moved linked elevation.
                            double hostElevation = levelLink.Elevation + linkTransform.Origin.Z;
                            Level finedLevel = levels.FirstOrDefault(n => Math.Abs(n.Elevation - hostElevation) < 0.001);
                            if (finedLevel != null)
                            {
                                if (!levels.Any(n => n.Name == levelLink.Name && n.Id != finedLevel.Id))
                                    finedLevel.Name = levelLink.Name;
                            }
                            else
                                finedLevel = Level.Create(document, hostElevation);

                            if (!levels.Select(n => n.Name).Contains(levelLink.Name))
                            {
                                finedLevel.Name = levelLink.Name;
                            }

                            // The building-story flag is copied as an integer, 1 or 0, from the
                            // linked level to the host level.
                            var isBuildingStory = levelLink.get_Parameter(BuiltInParameter.LEVEL_IS_BUILDING_STORY).AsInteger();
                            finedLevel.get_Parameter(BuiltInParameter.LEVEL_IS_BUILDING_STORY).Set(isBuildingStory);
                            levelsMap.Add(levelLink.Id, finedLevel);
                        }

                        var rooms = new FilteredElementCollector(linkDoc)
                            .OfCategory(BuiltInCategory.OST_Rooms)
                            .WhereElementIsNotElementType()
                            .Select(n => (Room)n).ToList();

                        foreach (Room room in rooms)
                        {
                            // Z is dropped because NewRoom takes a plan point on the given level.
                            if (!(room.Location is LocationPoint locationPoint))
                                continue;
                            XYZ point = linkTransform.OfPoint(locationPoint.Point);
                            UV location = new UV(point.X, point.Y);
                            Room newRoom = document.Create.NewRoom(levelsMap[room.LevelId], location);
                            // The name is read from the ROOM_NAME parameter and the number from
                            // the Number property, and both are copied as strings onto the new
                            // room.
                            newRoom.Name = room.get_Parameter(BuiltInParameter.ROOM_NAME).AsString();
                            newRoom.Number = room.Number;
                        }

                        transaction.Commit();
                    }
                }
                else
                {
                    Logger.LogMethodCancel(GetType().Name);
                    return Result.Cancelled;
                }


                Logger.LogMethodDone(GetType().Name);
                return Result.Succeeded;
            }
            catch (Exception exc)
            {
                Logger.LogMethodCancel(GetType().Name);
                Logger.Error(exc);
                return Result.Failed;
            }
            finally
            {
                Dispose();
            }
        }

        public void Dispose()
        {
        }
    }
}
