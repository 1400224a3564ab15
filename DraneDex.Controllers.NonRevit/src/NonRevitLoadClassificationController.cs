using DraneDex.Model.Interfaces.Controllers;

namespace DraneDex.Controllers.NonRevit
{
    /// <summary>
    /// Both Save and Load do nothing, so classification changes are not kept between runs.
    /// </summary>
    public class NonRevitLoadClassificationController : ISaveable
    {
        /// <summary> Save data </summary>
        public void Save() { }

        /// <summary> Load data </summary>
        public void Load() { }
    }
}
