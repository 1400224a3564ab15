/*
 * Gathers the symbols from every given family whose function code equals the requested code. It
 * then regroups them by owning family id into new family objects that each carry fresh symbol
 * copies.
 */
using System.Collections.Generic;
using System.Linq;
using DraneDex.Model.Elements.Revit;
using DraneDex.Model.Interfaces.Common;

namespace DraneDex.Controllers.Helpers
{
    /// <summary>
    /// Builds detached copies of families (with their version) holding only the symbols whose
    /// function code matches.
    /// </summary>
    public class RevitFamilyHelper
    {
        public static List<IRevitFamily> GetFamiliesWithCodeFunctionSymbols(IEnumerable<IRevitFamily> revitFamilies, string codeFunction)
        {
            // Plain string equality is used, so a null code selects symbols whose code is null.
            var revitSymbols = revitFamilies.SelectMany(n => n.RevitSymbols).Where(n => n.CodeFunction == codeFunction);
            var revitFamiliesWithFunctionalSymbols = new List<IRevitFamily>();
            foreach (var revitSymbol in revitSymbols)
            {
                // Grouping follows each symbol's own family reference rather than the family being
                // enumerated.
                var family = revitSymbol.RevitFamily;
                // This is a linear search per symbol. Families come out in the order of their
                // first matching symbol, and families without a match are left out, so empty input
                // yields an empty list.
                var newFamily = revitFamiliesWithFunctionalSymbols.FirstOrDefault(n => n.Id == family.Id);
                if (newFamily != null)
                {
                    var newSymbol = new RevitSymbol(newFamily, revitSymbol.Id, revitSymbol.Name);
                    newFamily.RevitSymbols.Add(newSymbol);
                }
                else
                {
                    newFamily = new RevitFamily(family.Id, family.Name) { FamilyVersion = family.FamilyVersion };
                    var newSymbol = new RevitSymbol(newFamily, revitSymbol.Id, revitSymbol.Name);
                    newFamily.RevitSymbols.Add(newSymbol);
                    revitFamiliesWithFunctionalSymbols.Add(newFamily);
                }
            }

            return revitFamiliesWithFunctionalSymbols;
        }
    }
}
