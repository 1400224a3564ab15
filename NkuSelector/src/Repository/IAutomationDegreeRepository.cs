/*
 * Generic repository of AutomationDegree entities; declares no members of its own.
 */
using NkuSelector.Model;

namespace NkuSelector.Repository
{
    public interface IAutomationDegreeRepository : IRepository<AutomationDegree>
    {
    }
}
