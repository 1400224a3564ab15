/*
 * Binds a dialog to a LinkSpatialController. The constructor loads the linked document definitions
 * and preselects the first one. Every later selection change is pushed into the controller, so the
 * copy, convert and delete commands act on the chosen link. Each command property builds a fresh
 * CommandHandler whose enablement asks the controller at query time, so button states follow the
 * current model. The static CloseAction is shared by all instances and runs before link management
 * opens.
 */
namespace DraneDex.UI.CopyRoomsAndSpaces
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using Helpers.Common;
    using Model.Interfaces.Common;
    using RevitData.Building;

    public sealed class CopyRoomsAndSpacesViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Holds the last non-null selection, which the setter keeps in step with the controller's
        /// LinkDocumentDefinition.
        /// </summary>
        private ILinkDocumentDefinition _selectedLinkDocument;

        private readonly LinkSpatialController _linkSpatialController;

        #region Konstruktor

        public CopyRoomsAndSpacesViewModel()
        {
            // The controller must exist before SelectedLinkDocument is assigned below, because the
            // setter writes into it and would otherwise dereference null.
            _linkSpatialController = new LinkSpatialController();
            LinkDocuments = LinkSpatialController.GetLinkDocumentDefinitions();
            // With no links, FirstOrDefault gives null, the setter ignores it, and the controller
            // keeps no link definition.
            SelectedLinkDocument = LinkDocuments.FirstOrDefault();
        }

        #endregion

        #region öffentliche Eigenschaften

        public List<ILinkDocumentDefinition> LinkDocuments { get; set; }

        public ILinkDocumentDefinition SelectedLinkDocument
        {
            get => _selectedLinkDocument;
            set
            {
                // A null from the view, such as a cleared selection, leaves both the previous
                // selection and the controller untouched.
                if (value == null)
                    return;

                _selectedLinkDocument = value;
                _linkSpatialController.LinkDocumentDefinition = _selectedLinkDocument;
                // CallerMemberName fills in "SelectedLinkDocument" as the changed property name.
                OnPropertyChanged();
            }
        }

        public System.Windows.Input.ICommand LinkDocumentsCommand
        {
            get
            {
                // Each read of this property creates a new handler, so the command itself holds no
                // state.
                return new CommandHandler
                {
                    CanExecuteFunc = () => true,
                    CommandAction = () =>
                    {
                        // FileLoadException and FileNotFoundException thrown while closing or
                        // opening link management are caught and ignored, so the command ends
                        // without a message.
                        try
                        {
                            // The dialog is closed before link management opens; if CloseAction is
                            // unset, the close is skipped.
                            CloseAction?.Invoke();
                            LinkSpatialController.OpenManageLinks();
                        }
                        catch (FileLoadException)
                        {
                        }
                        catch (FileNotFoundException)
                        {
                        }
                        finally
                        {
                        }
                    }
                };
            }
        }

        public System.Windows.Input.ICommand CopyRoomsFromLinkCommand
        {
            get
            {
                // Enabled only while the controller reports rooms in the selected link, and the
                // check is rerun whenever WPF requeries CanExecute.
                return new CommandHandler
                {
                    CanExecuteFunc = () => _linkSpatialController.LinkRoomsExist(),
                    CommandAction = () =>
                    {
                        _linkSpatialController.CopyRoomsFromLink();
                    }
                };
            }
        }

        public System.Windows.Input.ICommand CopySpacesFromLinkCommand
        {
            get
            {
                return new CommandHandler
                {
                    CanExecuteFunc = () => _linkSpatialController.LinkSpacesExist(),
                    CommandAction = () =>
                    {
                        _linkSpatialController.CopySpacesFromLink();
                    }
                };
            }
        }

        public System.Windows.Input.ICommand ConvertRoomsToSpacesCommand
        {
            get
            {
                // Uses the same linked-rooms check as copying rooms.
                return new CommandHandler
                {
                    CanExecuteFunc = () => _linkSpatialController.LinkRoomsExist(),
                    CommandAction = () =>
                    {
                        _linkSpatialController.ConvertRoomsToSpaces();
                    }
                };
            }
        }

        public System.Windows.Input.ICommand ConvertSpacesToRoomsCommand
        {
            get
            {
                // Uses the same linked-spaces check as copying spaces.
                return new CommandHandler
                {
                    CanExecuteFunc = () => _linkSpatialController.LinkSpacesExist(),
                    CommandAction = () =>
                    {
                        _linkSpatialController.ConvertSpacesToRooms();
                    }
                };
            }
        }

        public System.Windows.Input.ICommand DeleteAllRoomsCommand
        {
            get
            {
                // Enablement here calls RoomsExist rather than LinkRoomsExist, unlike the copy and
                // convert commands.
                return new CommandHandler
                {
                    CanExecuteFunc = () => _linkSpatialController.RoomsExist(),
                    CommandAction = () => _linkSpatialController.DeleteAllRooms()
                };
            }
        }

        public System.Windows.Input.ICommand DeleteAllSpacesCommand
        {
            get
            {
                // Enablement here calls SpacesExist, mirroring the room deletion command.
                return new CommandHandler
                {
                    CanExecuteFunc = () => _linkSpatialController.SpacesExist(),
                    CommandAction = () => _linkSpatialController.DeleteAllSpaces()
                };
            }
        }

        #endregion

        /// <summary>
        /// Static, so one delegate serves every instance, and whoever shows the dialog must assign
        /// it for LinkDocumentsCommand to close that dialog.
        /// </summary>
        public static Action CloseAction { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
