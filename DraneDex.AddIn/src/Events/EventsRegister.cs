/*
 * Hooks the add-in into the host application's lifetime. OnStartup registers five dynamic model
 * updaters and subscribes to view activation, document opening and document closing. OnShutdown
 * removes the same handlers and unregisters every updater id collected in IdsUpdaters. View
 * activation keeps DocumentController.Document pointing at the document the user works in,
 * rebuilding controller state and electrical settings when it changes. Closing a document drops
 * its setting storage and clears that reference.
 */
#region Using

using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using DraneDex.AddIn.Events.Updaters;
using DraneDex.Controllers;
using DraneDex.Controllers.Settings;
using DraneDex.Helpers.Common;
using DraneDex.Model.Interfaces.Controllers;
using DraneDex.RevitData;
using DraneDex.RevitManagers.CableRouting;
using DraneDex.RevitManagers.Electrical;
using DraneDex.Resources.Common;
using DraneDex.ServicePrograms.Logger;
using RvtDb = Autodesk.Revit.DB;
using RvtDbEvents = Autodesk.Revit.DB.Events;
using RvtUi = Autodesk.Revit.UI;
using RvtUiEvents = Autodesk.Revit.UI.Events;
using RvtApp = Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

#endregion

namespace DraneDex.AddIn.Events
{
    [Transaction(TransactionMode.Manual)]
    class EventsRegister : RvtUi.IExternalApplication
    {
        #region Fields

        /// <summary>
        /// Category filters decide which elements fire each updater's triggers; they are built once
        /// and reused by the registrations below.
        /// </summary>
        static readonly RvtDb.ElementFilter CableTrayFilter =
            new RvtDb.ElementCategoryFilter(BuiltInCategory.OST_CableTray);

        static readonly RvtDb.ElementFilter CableTrayFittingFilter =
            new RvtDb.ElementCategoryFilter(BuiltInCategory.OST_CableTrayFitting);

        static readonly RvtDb.ElementFilter ElectricalSystemFilter =
            new RvtDb.ElementCategoryFilter(BuiltInCategory.OST_ElectricalCircuit);

        /// <summary>
        /// Matches every family instance regardless of category, so the two instance updaters see
        /// all placed families.
        /// </summary>
        static readonly RvtDb.ElementFilter FamilyInstanceFilter = new RvtDb.ElementClassFilter(typeof(RvtDb.FamilyInstance));
        /// <summary>
        /// Collects each registered updater id so OnShutdown can unregister exactly those; a set
        /// keeps an id only once.
        /// </summary>
        static readonly HashSet<RvtDb.UpdaterId> IdsUpdaters = new HashSet<RvtDb.UpdaterId>();

        #endregion

        #region Methods

        public RvtUi.Result OnStartup(RvtUi.UIControlledApplication app)
        {
            var appName = AppInfo.Name;
            Logger.Info($@"{appName} Events Registration is starting ...");

            RegisterUpdaters(app);

            //Events subscription
            app.ViewActivated += AppOnViewActivated;
            app.ControlledApplication.DocumentClosing += ControlledApplicationOnDocumentClosing;
            app.ControlledApplication.DocumentOpened += ControlledApplicationOnDocumentOpened;
            Logger.Info($@"{appName} Events Registration is completed");

            return RvtUi.Result.Succeeded;
        }

        public RvtUi.Result OnShutdown(RvtUi.UIControlledApplication app)
        {
            //Event assignment removal
            app.ViewActivated -= AppOnViewActivated;
            app.ControlledApplication.DocumentClosing -= ControlledApplicationOnDocumentClosing;
            app.ControlledApplication.DocumentOpened -= ControlledApplicationOnDocumentOpened;

            UnregisterUpdaters();

            return RvtUi.Result.Succeeded;
        }

        private void AppOnViewActivated(object sender, RvtUiEvents.ViewActivatedEventArgs viewActivatedEventArgs)
        {
            try
            {
                var document = viewActivatedEventArgs.Document;

                // Static Equals also handles a null current document; activating another view of
                // the same document returns here, so state is rebuilt only when the document
                // really changes.
                if (Equals(DocumentController.Document, document))
                {
                    return;
                }

                // Controller state is destroyed before the new document is assigned, so nothing
                // from the previous document carries over.
                SytaDorController.Destroy();
                DocumentController.Document = document;

                // Family documents become the current document but get no electrical settings or
                // ribbon update.
                if (document.IsFamilyDocument)
                {
                    return;
                }

                // Settings are built from SytaDorController.SettingStorage, and the ribbon bindings
                // are then updated.
                SytaDorController.ElectricalSettings = new ElectricalSettings(SytaDorController.SettingStorage);
             
                RibbonBindingProperties.UpdateItemValues();
            }
            catch (Exception e)
            {
                // Every exception is logged instead of rethrown, so a failure here does not
                // propagate into the view switch.
                Logger.Error(e);
            }
        }

        private static void ControlledApplicationOnDocumentOpened(object sender, RvtDbEvents.DocumentOpenedEventArgs e)
        {
            try
            {
                Logger.Info($"{e.Document.Title} is opened");
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        private static void ControlledApplicationOnDocumentClosing(object sender, RvtDbEvents.DocumentClosingEventArgs e)
        {
            try
            {
                Logger.Info($"{e.Document.Title} is closing");
                // Setting storage is removed for every closing document, whether it is current or
                // not.
                DocumentController.RemoveSettingStorage(e.Document);

                // Clearing the reference makes the next activation of any document count as a
                // change, so state is rebuilt rather than left pointing at a closed document.
                if (Equals(DocumentController.Document, e.Document))
                {
                    DocumentController.Document = null;
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        #region Updaters
        /// <summary>
        /// Each helper registers one updater, adds its triggers and then records its id in
        /// IdsUpdaters.
        /// </summary>
        private static void RegisterUpdaters(RvtUi.UIControlledApplication app)
        {
            CableTrayFillingRegisterUpdater(app);
            ElectricalSystemDeleteUpdater(app);
            ElectricalSystemDesignationRegisterUpdater(app);
            FamilyInstanceIdOwnerRegisterUpdater(app);
            FamilyInstanceOffsetRegisterUpdater(app);
        }

        private static void CableTrayFillingRegisterUpdater(RvtUi.UIControlledApplication app)
        {
            Logger.Info(new System.Diagnostics.StackTrace().GetFirstMethodFullName());

            var updater = new CableTrayFillingUpdater(app.ActiveAddInId);

            // The true argument marks the updater optional, so a model edited while it ran can
            // open without it and without a missing-updater prompt; the trigger fires on any
            // change to a cable tray.
            UpdaterRegistry.RegisterUpdater(updater, true);
            //Связка с категорией
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), CableTrayFilter, Element.GetChangeTypeAny());

            IdsUpdaters.Add(updater.GetUpdaterId());
        }

        private static void ElectricalSystemDeleteUpdater(RvtUi.UIControlledApplication app)
        {
            Logger.Info(new System.Diagnostics.StackTrace().GetFirstMethodFullName());

            var updater = new ElectricalSystemDeleteUpdater(app.ActiveAddInId);

            // Triggered only by deletion of electrical circuits, so this updater receives deleted
            // ids and never added or changed ones.
            UpdaterRegistry.RegisterUpdater(updater, true);
            //Связка с категорией
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), ElectricalSystemFilter, Element.GetChangeTypeElementDeletion());

            IdsUpdaters.Add(updater.GetUpdaterId());
        }

        private static void ElectricalSystemDesignationRegisterUpdater(RvtUi.UIControlledApplication app)
        {
            Logger.Info(new System.Diagnostics.StackTrace().GetFirstMethodFullName());

            var updater = new ElectricalSystemElementUpdater(app.ActiveAddInId);

            UpdaterRegistry.RegisterUpdater(updater, true);

            // Fires on any change to a circuit; the second trigger also brings newly added
            // circuits to the updater.
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), ElectricalSystemFilter, Element.GetChangeTypeAny());
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), ElectricalSystemFilter, Element.GetChangeTypeElementAddition());

            IdsUpdaters.Add(updater.GetUpdaterId());
        }


        private static void FamilyInstanceIdOwnerRegisterUpdater(RvtUi.UIControlledApplication app)
        {
            Logger.Info(new System.Diagnostics.StackTrace().GetFirstMethodFullName());

            var updater = new DeleteNewDevicesSetInstanceUpdater(app.ActiveAddInId);

            UpdaterRegistry.RegisterUpdater(updater, true);

            // Only additions of family instances fire this updater, so moving or editing an
            // existing set never deletes it.
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), FamilyInstanceFilter, Element.GetChangeTypeElementAddition());

            IdsUpdaters.Add(updater.GetUpdaterId());
        }
        
        private static void FamilyInstanceOffsetRegisterUpdater(RvtUi.UIControlledApplication app)
        {
            Logger.Info(new System.Diagnostics.StackTrace().GetFirstMethodFullName());

            var updater = new FamilyInstanceOffsetUpdater(app.ActiveAddInId);

            UpdaterRegistry.RegisterUpdater(updater, true);

            // The same pairing of any-change and addition triggers as for circuits, applied to
            // every family instance.
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), FamilyInstanceFilter, Element.GetChangeTypeAny());
            UpdaterRegistry.AddTrigger(updater.GetUpdaterId(), FamilyInstanceFilter, Element.GetChangeTypeElementAddition());

            IdsUpdaters.Add(updater.GetUpdaterId());
        }
        
        private static void UnregisterUpdaters()
        {
            Logger.Info(new System.Diagnostics.StackTrace().GetFirstMethodFullName());

            foreach (var updaterId in IdsUpdaters)
            {
                // Checking registration first keeps shutdown from failing on an id that is no
                // longer registered.
                if (UpdaterRegistry.IsUpdaterRegistered(updaterId))
                {
                    UpdaterRegistry.UnregisterUpdater(updaterId);
                }
            }
        }
        #endregion

        #endregion
    }
}
