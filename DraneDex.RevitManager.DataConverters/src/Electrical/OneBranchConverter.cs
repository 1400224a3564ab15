/*
 * Declares OneBranchConverter with one static method, GetElectricalData, which takes no arguments,
 * returns nothing and has no statements in its body.
 */
using Autodesk.Revit.DB;
using DraneDex.Model.Elements;
using DraneDex.Model.Elements.Common;
using DraneDex.Model.Interfaces;
using DraneDex.Model.Interfaces.Electrical;
using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.RevitData;
using DraneDex.Controllers;
using DraneDex.ServicePrograms.Logger;

namespace DraneDex.RevitManager.DataConverters.Electrical
{
    public class OneBranchConverter
    {
        public static void GetElectricalData()
        {

        }
    }
}
