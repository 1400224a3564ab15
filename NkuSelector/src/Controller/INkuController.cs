/*
 * Declares a disposable controller contract: one method turning an NkuRequest into an
 * INkuResponse, nine parameterless methods returning collections of model types, and a lookup that
 * returns a Cabinet for a label string.
 */
using System;
using System.Collections.Generic;
using NkuSelector.Controller.Request;
using NkuSelector.Controller.Response;
using NkuSelector.Model;

namespace NkuSelector.Controller
{
    /// <summary>
    /// Because it extends IDisposable, callers should dispose the controller once they no longer
    /// need it.
    /// </summary>
    public interface INkuController : IDisposable
    {
        INkuResponse GetPanel(NkuRequest sectionRequest);
        IEnumerable<AutomationDegree> GetAllAutomationDegrees();
        IEnumerable<InputConnectionType> GetAllInputConnectionTypes();
        IEnumerable<InputsNumber> GetAllInputsNumber();
        IEnumerable<SectionsRelation> GetAllSectionsRelation();
        IEnumerable<MountingType> GetAllMountingTypes();
        IEnumerable<Ip> GetAllIps();
        IEnumerable<Material> GetAllMaterials();
        IEnumerable<PanelType> GetAllPanelTypes();
        IEnumerable<Current> GetAllCurrents();
        /// <summary>
        /// Returns the Cabinet type, not one of the specific cabinet types the repositories return.
        /// </summary>
        Cabinet GetCabinetByLabel(string label);
    }
}
